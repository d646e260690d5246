/*
 * Feature catalog entry with id, code and title. The JSON key "Public" fills IsPublic.
 */
using Newtonsoft.Json;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class PublicFeature
    {
        public int ID { get; set; }
        public float FeatureCode { get; set; }
        public string Title { get; set; }
        [JsonProperty(PropertyName = "Public")]
        public bool IsPublic { get; set; }
    }
}
