/*
 * Horizontal speed levels; Unknown is the default value, zero.
 */
namespace Valtabex.Core.Enums
{
    public enum HorizontalSpeed
    {
        Unknown,
        Normal,
        Reduced,
        Slow
    }
}
