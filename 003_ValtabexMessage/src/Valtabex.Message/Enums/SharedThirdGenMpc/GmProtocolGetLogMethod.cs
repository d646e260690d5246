namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining GM message protocol log message request types
    /// LANGUAGE: C
    /// </summary>
    public enum GmProtocolGetLogMethod : byte
    {
        GET_LOG_METHOD_ID = 0,
        GET_LOG_METHOD_FIRST = 1,
        GET_LOG_METHOD_LAST = 2
    }
}
