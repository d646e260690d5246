/*
 * Feature flags with a name and numeric id. ProductDetails and LookupResult look features up by
 * name and read the active and possible flags.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class Feature
    {
        public bool possible { get; set; }
        public string name { get; set; }
        public bool publicVisible { get; set; }
        public bool active { get; set; }
        public bool optional { get; set; }
        public int featureId { get; set; }
    }
}
