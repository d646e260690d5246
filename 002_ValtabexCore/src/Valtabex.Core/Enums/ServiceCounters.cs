/*
 * Values are implicit, 0 to 3 in declared order, so reordering the lines renumbers them.
 */
namespace Valtabex.Core.Enums
{
    public enum ServiceCounters
    {
        ServicePerformed,
        StrapChanged,
        BeltChanged,
        BatteryChanged
    }
}
