/*
 * One-byte codes for the calibration step: low is 0 and high is 1.
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum BatteryCalibrationStep: byte
    {
        BATTERY_CALIBRATION_LOW = 0x00,
        BATTERY_CALIBRATION_HIGH = 0x01
    }
}
