/*
 * Kinds of settings file with implicit codes 0 to 2 and display labels; Default is 0.
 */
using System.ComponentModel;

namespace Valtabex.SettingsManager.Enums
{
    public enum SettingsFileType
    {

        [Description("Default")]
        Default,

        [Description("Repair")]
        Repair,

        [Description("Hoist upgrade")]
        HoistUpgrade
    }
}
