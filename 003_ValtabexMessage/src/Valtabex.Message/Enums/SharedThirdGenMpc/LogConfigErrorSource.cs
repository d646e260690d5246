namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration containing different log configuration error sources
    /// LANGUAGE: C
    /// </summary>
    public enum LogConfigErrorSource : byte
    {
            ERROR_LOG_SOURCE_MPC_LEADER                    = 0,
            ERROR_LOG_SOURCE_MPC_FOLLOWER                    = 1
    }
}
