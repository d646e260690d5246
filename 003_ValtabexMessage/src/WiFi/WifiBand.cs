/*
 * One-byte WiFi band choice: 2.4 GHz is 0, 5 GHz is 1 and dual is 2. Each member carries display
 * text in its Description.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum WifiBand : byte
    {
        [Description("2.4 GHz")]
        WIFI_BAND_2G4 = 0,
        [Description("5 GHz")]
        WIFI_BAND_5G = 1,
        [Description("Dual")]
        WIFI_BAND_DUAL = 2
    }
}
