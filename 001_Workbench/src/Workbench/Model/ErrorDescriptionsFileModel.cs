/*
 * Shapes an error description file for Json.NET. Each ErrorInfo entry ties a fault code enum value
 * to English and Danish descriptions and mitigation texts.
 */
using Valtabex.SettingsManager.FileModel;
using Newtonsoft.Json;

namespace Workbench.Model
{
    public class ErrorDescriptionsFileModel : IFileModel
    {
        public byte[] Checksum { get; }
        public string Filename { get; set; }
        public string Directory { get; set; }

        public ErrorInfo[] ErrorInfo { get; set; }

    }

    public class ErrorInfo
    {
        /// <summary>
        /// The JSON keys contain spaces and dashes and cannot be used as C# names, so JsonProperty
        /// binds each key to its property.
        /// </summary>
        [JsonProperty("Fault code")]
        public Valtabex.Message.Enums.MpcScNotificationPublic Faultcode { get; set; }

        [JsonProperty("Description - English")]
        public string DescriptionEnglish { get; set; }

        [JsonProperty("Fault mitigation - English")]
        public string FaultmitigationEnglish { get; set; }

        [JsonProperty("Description - Danish")]
        public string DescriptionDanish { get; set; }

        [JsonProperty("Fault mitigation - Danish")]
        public string FaultmitigationDanish { get; set; }
    }
}
