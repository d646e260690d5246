/*
 * Device description with model, SWL, strap and motor counts, generation, and lists of active and
 * optional features, read through Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class PIMDevice
    {
        public string Title { get; set; }
        public string Active { get; set; }
        public string Description { get; set; }
        public string Model { get; set; }
        public string SWL { get; set; }
        public float Straps { get; set; }
        public float Motors { get; set; }

        /// <summary>
        /// JSON keys that contain spaces, such as "Horizontal motors", are bound to these
        /// properties by JsonProperty, so renaming a property leaves its JSON key unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "Horizontal motors")]
        public float HorizontalMotors { get; set; }

        public string Generation { get; set; }
        [JsonProperty(PropertyName = "Country code")]
        public string CountryCode { get; set; }
        [JsonProperty(PropertyName = "Installation motor")]
        public string InstallationMotor { get; set; }

        [JsonProperty(PropertyName = "Active features")]
        public List<PIMFeature> ActiveFeatures { get; set; }
        [JsonProperty(PropertyName = "Optional features")]
        public List<PIMFeature> OptionalFeatures { get; set; }
    }
}
