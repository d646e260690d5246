/*
 * Lift type codes, each with an explicit, non-contiguous integer value.
 */
namespace Valtabex.Core.Enums
{
    public enum LiftType1
    {
        GH1 = 2,
        GH3 = 4,
        GH3Plus = 6,
        GHZ = 10,
        GL5 = 20,
        GLS5 = 25,
    }
}
