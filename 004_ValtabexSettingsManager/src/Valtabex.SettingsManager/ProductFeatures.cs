namespace Valtabex.SettingsManager
{
    /// <summary>
    /// The features of a product as the settings are calculated from them (not Core's ProductFeatures enum).
    /// </summary>
    public class ProductFeatures
    {
        public bool ChargingHandControl { get; set; }
        public bool UL { get; set; }
        public bool Trainer { get; set; }
        public bool ExclTurbo { get; set; }
        public bool Coating { get; set; }
        public bool ScaleClass3 { get; set; }
        public bool WiFi { get; set; }
        public bool Scale { get; set; }
        public bool CLM { get; set; }
        public bool Service { get; set; }
        public bool Infrared { get; set; }

        /// <summary>
        /// The nomenclature bits, one per feature in the order above (the last five are LiftType4's digits, see NomenclatureHelper).
        /// </summary>
        public string GetBinaryString()
        {
            bool[] bits = { ChargingHandControl, UL, Trainer, ExclTurbo, Coating, ScaleClass3, WiFi, Scale, CLM, Service, Infrared };
            var result = "";
            foreach(var bit in bits)
            {
                result += bit ? "1" : "0";
            }
            return result;
        }
    }
}
