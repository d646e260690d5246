namespace Valtabex.Core.Enums
{
    /// <summary>The flag of GetLogMessage (the values of the older ClmLogHandler's flags).</summary>
    public enum ThirdGenLogType
    {
        LogBuffer = 0,
        ToNextBuffer = 1,
        ToColdStartBuffer = 2,
        ClearBuffer = 170
    }
}
