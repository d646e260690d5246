/*
 * Ways a product is charged; Unknown is the default, zero.
 */
namespace Valtabex.Core.Enums
{
    public enum ChargeMethod
    {
        Unknown,
        Permanent,
        PermanentMuted,
        Docking
    }
}
