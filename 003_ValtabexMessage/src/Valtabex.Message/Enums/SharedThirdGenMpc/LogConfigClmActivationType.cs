namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration containing different log configuration activation type
    /// LANGUAGE: C
    /// </summary>
    public enum LogConfigClmActivationType : byte
    {
            LIFT_LOG_INVALID        = 0,
            LIFT_LOG_LIFT           = 1,
            LIFT_LOG_LOWERING       = 2,
            LIFT_LOG_EMERGENCY        = 3
    }
}
