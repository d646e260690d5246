/*
 * Legal product data: a numeric serial, gravity zone, hoist type EAN and maximum scale capacity.
 * It also carries a Valid flag, an error message and a formatted address.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class LegalData
    {
        public ulong SerialNumber { get; set; }
        public decimal GravityZone { get; set; }
        public string HoistTypeEAN { get; set; }
        public int ScaleMaxCapacity { get; set; }
        public bool Valid { get; set; }
        public string ErrorMsg { get; set; }
        public string FormattedAddress { get; set; }
    }
}
