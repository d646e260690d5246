/*
 * Lift generations; Gen3 is first, so it is zero.
 */
namespace Valtabex.Core.Enums
{
    public enum LiftGeneration
    {
        Gen3,
        Mpc,
        Sc
    }
}
