/*
 * Location data held as decimals (g-factor, latitude, longitude, elevation) plus a formatted
 * address string.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class GeoCode
    {
        public decimal GFactor { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public decimal Elevation { get; set; }
        public string FormattedAddress { get; set; }
    }
}
