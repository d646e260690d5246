namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining GM message protocol string chunks result types
    /// LANGUAGE: C
    /// </summary>
    public enum GmProtocolSetStringChunksResultType : byte
    {
        SET_STRING_FAILED           = 0,
        SET_STRING_CONFIRMED        = 1,
        SET_STRING_COMPLETED        = 2
    }
}
