/*
 * A feature title with a flag for whether it is publicly visible.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class PIMFeature
    {
        public string title { get; set; }
        public bool publicVisible { get; set; }
    }
}
