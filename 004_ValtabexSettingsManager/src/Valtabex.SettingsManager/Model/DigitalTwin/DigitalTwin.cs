/*
 * Device twin record: a device id plus its descriptive Tags.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class DigitalTwin
    {
        public string deviceId { get; set; }

        public Tags tags { get; set; }
    }
}
