/*
 * Timeout state: OK is 0 and fault is 1. NumberOfTimeoutStates, at 2, is one past the last.
 */
namespace Valtabex.Message.Enums
{
    public enum TimeoutState
    {
        TimeoutStateOk,
        TimeoutStateFault,
        NumberOfTimeoutStates,
    }
}
