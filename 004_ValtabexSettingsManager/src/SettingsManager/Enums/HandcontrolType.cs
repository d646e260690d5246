/*
 * Handcontrol variants with fixed odd codes; 0 has no name.
 */
namespace Valtabex.SettingsManager.Enums
{
    public enum HandcontrolType
    {
        ChargingThroughHandcontrol = 1,
        ChargingThroughLiner = 3,
        FloorLifterHandcontrol = 5
    }
}
