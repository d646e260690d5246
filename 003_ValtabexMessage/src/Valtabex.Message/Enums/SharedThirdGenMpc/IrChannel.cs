namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining IR channels
    /// LANGUAGE: C
    /// </summary>
    public enum IrChannel : byte
    {
        IR_CHANNEL_1    = 0,
        IR_CHANNEL_2    = 1
    }
}
