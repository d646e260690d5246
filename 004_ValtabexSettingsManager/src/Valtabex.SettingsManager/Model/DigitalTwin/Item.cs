/*
 * A mounted item record: a mount date kept as a string, a list of serial numbers, installer,
 * quantity and extra key/value info.
 */
using System.Collections.Generic;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class Item
    {
        public string dateMounted { get; set; }
        public List<string> serialNumber { get; set; }
        public string mountedBy { get; set; }
        public double qty { get; set; }
        public List<AdditionalInfo> additionalInfo { get; set; }
    }
}
