/*
 * Action pending on a setting, separating explicit and implicit reads and default writes.
 */
namespace Valtabex.Core.Enums
{
    public enum SettingFlag
    {
        NoAction,
        ReadExplicitly,
        ReadImplicitly,
        Write,
        WriteToDefaultExplicitly,
        WriteToDefaultImplicitly,
        Unavailable
    }
}
