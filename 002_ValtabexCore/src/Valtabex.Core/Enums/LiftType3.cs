/*
 * A second set of lift type codes, with values 110, 114 and 115.
 */
namespace Valtabex.Core.Enums
{
    public enum LiftType3
    {
        GH1 = 110,
        GH1F = 114,
        GHQ = 115
    }
}
