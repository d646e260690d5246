/*
 * Defines the two connection modes a WLAN profile value can take.
 */
namespace Workbench.Model.WlanProfile.Enums
{
    public enum ConnectionMode
    {
        auto,
        manual
    }
}
