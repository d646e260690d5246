/*
 * Address record with three street lines, city, postal code, state and country, and an optional
 * GeoCode. It also carries validation output: a Valid flag, an ErrorMsg and a formatted address.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class LegalAddress
    {
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string Street3 { get; set; }
        public GeoCode GeoCode { get; set; }
        public string ErrorMsg { get; set; }
        public bool Valid { get; set; }
        public string FormattedAddress { get; set; }
    }
}
