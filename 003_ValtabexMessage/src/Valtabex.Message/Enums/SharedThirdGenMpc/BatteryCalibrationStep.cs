namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining a calibration step during battery calibration
    /// LANGUAGE: C
    /// </summary>
    public enum BatteryCalibrationStep : byte
    {
        BATTERY_CALIBRATION_LOW     = 0,
        BATTERY_CALIBRATION_HIGH    = 1
    }
}
