/*
 * Being const, these strings are copied into calling assemblies at compile time, so changing one
 * means rebuilding them. Several equal FeatureType Description labels exactly, such as "IR",
 * "WiFi" and "Hipot".
 */
namespace Valtabex.SettingsManager.Enums
{
    /// <summary>
    /// Feature flags that can be sent to the hoist required in the external settings files. 
    /// </summary>
    public static class PimFeature
    {
        public const string Service = "Service";
        public const string CLM = "CLM";
        public const string UL = "UL";
        public const string Trainer = "Trainer";
        public const string NL = "NL";
        public const string CAN = "CAN";
        public const string CN = "CN";
        public const string RUS = "RUS";
        public const string SG = "SG";
        public const string Coating = "Coating";
        public const string InMetro = "Inmetro";
        public const string HiPot = "Hipot";
        /// <summary>
        /// Contains spaces and matches the TROLLEY25MM label in FeatureType.
        /// </summary>
        public const string Extended25mmTrolley = "25 mm trolley";

        public const string Scale = "Scale";
        public const string ScaleClassIII = "Scale Class III";
        public const string ChargingInHandControl = "Charging in handcontrol";
        public const string ExcludeTurbo = "Exclude turbo";
        public const string WiFi = "WiFi";
        public const string Infrared = "IR";
        public const string Slow = "Slow";



    }
}
