/*
 * Gives each feature its own bit from 1 to 65536, so features combine with OR (IR | SCALE = 9),
 * and gives each value a Description label.
 */
using System.ComponentModel;

namespace Valtabex.SettingsManager.Enums
{
    /// <summary>
    /// With uint, all 17 bits set together give 131071, and bits up to 2^31 remain free.
    /// </summary>
    public enum FeatureType : uint
    {
        [Description("IR")]
        IR = 1,

        [Description("Service")]
        SERVICE = 2,

        [Description("CLM")]
        CLM = 4,

        [Description("SCALE")]
        SCALE = 8,

        [Description("WiFi")]
        WIFI = 16,

        [Description("Scale Class III")]
        SCALEIII = 32,

        [Description("Coating")]
        COATING = 64,

        [Description("Slow")]
        SLOW = 128,

        [Description("TRAINER")]
        TRAINER = 256,

        [Description("UL")]
        UL = 512,

        [Description("Charging in handcontrol")]
        CHARGINGHANDCONTROL = 1024,

        [Description("GH2 Rails")]
        GH2RAILS = 2048,

        [Description("25 mm trolley")]
        TROLLEY25MM = 4096,

        [Description("Velrazo Fællesindkøb")]
        JYSKFAELLESINDKOEB = 8192,

        [Description("Inmetro")]
        INMETRO = 16384,

		[Description("Hipot")]
        HIPOT = 32768,

        [Description("BHM Rails")]
        BHMRAILS = 65536
    }
}
