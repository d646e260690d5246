/*
 * Rewrites a Gen3 settings file in place for reduced speed and returns the same instance. It reads
 * the strap and motor layout, the max load and the current turbo boost from master motorsafety
 * entries. From these it picks the enum values and calculates the overcurrent limit, then replaces
 * seven entries. Every read and every check comes before the first write, so an exception leaves
 * the file unchanged.
 */
using Valtabex.Message.Enums;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.FileModel;

using System;
using System.Linq;

namespace Valtabex.SettingsManager.SettingsManager
{
    /// <summary>
    /// Sets the motorsafety parameters of a Gen3 settings file (.par) to the reduced speed values (Gen3ReducedSpeedEnums).
    /// </summary>
    public class Gen3ReducedSpeedHandler
    {
        const int maxLoadIndex = 53;     // LiftType2
        const int liftType3Index = 54;   // straps, motors, drive motors

        public SettingsFileModel SetReducedSpeed(SettingsFileModel settingsFile)
        {
            int liftType3 = GetValue(settingsFile, liftType3Index);
            // These are the hundreds and tens digits of LiftType3. For 220, straps = 2 and motors
            // = 2; the units digit is not used here.
            int straps = liftType3 / 100;
            int motors = liftType3 / 10 % 10;
            // For 220, 2/2 == 1 gives true. For 120, 2/1 == 2 gives false. With straps == 0 the
            // division is skipped and the result is false.
            bool oneMotorPerStrap = straps > 0 && motors / straps == 1;

            WattEndTurboValue wattEndTurbo;
            // Only 1/1, 2/1 and 2/2 motors per straps pass this chain. That means straps is 1 or 2
            // in the division by straps further down.
            if (motors == 1 && straps == 1)
            {
                wattEndTurbo = WattEndTurboValue.OneMotorOneStrapReducedSpeed;
            }
            else if (motors == 2 && straps == 1)
            {
                wattEndTurbo = WattEndTurboValue.TwoMotorsOneStrapReducedSpeed;
            }
            else if (motors == 2 && straps == 2)
            {
                wattEndTurbo = WattEndTurboValue.TwoMotorsTwoStrapsReducedSpeed;
            }
            else
            {
                throw new ArgumentException($"No reduced speed for {motors} motors and {straps} straps");
            }

            var wattOffset = oneMotorPerStrap ? WattOffsetValue.OneMotorPerStrapReducedSpeed : WattOffsetValue.TwoMotorsPerStrapReducedSpeed;
            var wattStartTurbo = oneMotorPerStrap ? WattStartTurboValue.OneMotorPerStrapReducedSpeed : WattStartTurboValue.TwoMotorsPerStrapReducedSpeed;
            // This is read before TURBO_BOOST is overwritten. It stays Disabled only if it was
            // exactly Disabled; any other value becomes EnabledReducedSpeed.
            var turboBoost = GetValue(settingsFile, (int)MotorsafetyParameterReducedSpeed.TURBO_BOOST) == (int)TurboBoostValue.Disabled
                ? TurboBoostValue.Disabled : TurboBoostValue.EnabledReducedSpeed;
            int maxLoad = GetValue(settingsFile, maxLoadIndex);

            // as SettingsManager calculates it for the motorsafety, with the new watt offset
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.OVERCURRENT_LIMIT, (int)Math.Round((double)(1200 * maxLoad / 1000 / straps + ((int)wattOffset / 10)) * 1.2 * 1.1));
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.WATT_START_TURBO, (int)wattStartTurbo);
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.WATT_END_TURBO, (int)wattEndTurbo);
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.ACC_RAMP_UP_TIME, (int)AccRampUpValue.Slow);
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.TURBO_BOOST, (int)turboBoost);
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.SPEED_ACTIVE, 1);   // speed 1, the lower one
            SetValue(settingsFile, MotorsafetyParameterReducedSpeed.WATT_OFFSET, (int)wattOffset);

            return settingsFile;
        }

        private int GetValue(SettingsFileModel settingsFile, int index)
        {
            // The first matching entry wins if there are duplicates. A missing entry makes the
            // whole call throw.
            var setting = settingsFile.SettingsList.FirstOrDefault(x => x.Item1 == DestinationAddress.Master_MS1 && x.Item2 == index);
            if (setting == null)
            {
                throw new ArgumentException($"The settings file has no motorsafety parameter {index}");
            }
            return setting.Item3;
        }

        private void SetValue(SettingsFileModel settingsFile, MotorsafetyParameterReducedSpeed parameter, int value)
        {
            // A missing entry is skipped without error. The tuple is replaced as a whole because
            // its items cannot be set.
            var i = settingsFile.SettingsList.FindIndex(x => x.Item1 == DestinationAddress.Master_MS1 && x.Item2 == (int)parameter);
            if (i >= 0)
            {
                settingsFile.SettingsList[i] = new Tuple<DestinationAddress, int, int>(DestinationAddress.Master_MS1, (int)parameter, value);
            }
        }
    }
}
