/*
 * A single key/value string pair attached to a mounted Item.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class AdditionalInfo
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
