namespace Valtabex.Message.Enums.Sc
{
    public enum GmProtocolGetLogMethod : byte
    {
        /// ID is sent in request
        GET_LOG_METHOD_ID = 0,
        /// Return first message in queue
        GET_LOG_METHOD_FIRST = 1,
        /// Return last message in queue
        GET_LOG_METHOD_LAST = 2
    }
}
