/*
 * Lists the motorsafety parameter indices that the reduced speed setting rewrites, with the values
 * written into them. The values are chosen by motors per strap and by reduced or default speed.
 * Gen3ReducedSpeedHandler casts both the indices and the values to int and stores them in the
 * settings list.
 */
namespace Valtabex.SettingsManager.Enums
{
    public enum MotorsafetyParameterReducedSpeed
    {
        OVERCURRENT_LIMIT = 2,
        WATT_START_TURBO = 10,
        WATT_END_TURBO = 11,
        ACC_RAMP_UP_TIME = 12,
        TURBO_BOOST = 16,
        SPEED_ACTIVE = 43,
        WATT_OFFSET = 49
    };

    public enum WattOffsetValue
    {
        OneMotorPerStrapReducedSpeed = 100,
        TwoMotorsPerStrapReducedSpeed = 300,
        /// <summary>
        /// This shares 300 with TwoMotorsPerStrapReducedSpeed, so turning 300 back into a name can
        /// give either one.
        /// </summary>
        OneMotorPerStrapDefaultSpeed = 300,
        TwoMotorsPerStrapDefaultSpeed = 500
    };

    public enum WattStartTurboValue
    {
        OneMotorPerStrapReducedSpeed = 80,
        OneMotorPerStrapDefaultSpeed = 95,
        TwoMotorsPerStrapReducedSpeed = 120,
        TwoMotorsPerStrapDefaultSpeed = 130
    };

    public enum WattEndTurboValue
    {
        OneMotorOneStrapReducedSpeed = 85,
        OneMotorOneStrapDefaultSpeed = 100,
        TwoMotorsOneStrapReducedSpeed = 130,
        TwoMotorsOneStrapDefaultSpeed = 140,
        TwoMotorsTwoStrapsReducedSpeed = 90,
        TwoMotorsTwoStrapsDefaultSpeed = 105
    };

    public enum AccRampUpValue
    {
        Slow = 1000,
        Fast = 2000
    };

    public enum TurboBoostValue
    {
        Disabled = 100,
        EnabledReducedSpeed = 250,
        EnabledDefaultSpeed = 166,
        EnabledDefaultSpeedGH1 = 200
    };
}
