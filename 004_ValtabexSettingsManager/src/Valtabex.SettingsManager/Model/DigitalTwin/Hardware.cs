/*
 * One hardware line: item, description, float quantity, unit string and location.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class Hardware
    {
        public string item { get; set; }
        public string description { get; set; }
        public float qty { get; set; }
        public string um { get; set; }
        public string location { get; set; }
    }
}
