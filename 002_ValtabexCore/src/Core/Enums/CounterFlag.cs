/*
 * Action pending on a counter, including conditional read and reset variants.
 */
namespace Valtabex.Core.Enums
{
    public enum CounterFlag
    {
        NoAction,
        Read,
        ReadIfExists,
        Write,
        Reset, 
        ResetIfExists,
        Unavailable
    }
}
