/*
 * Turns the parameter, counter and message protocol of a third-generation motor safety module into
 * typed reads and writes for speed, calibration, battery, turbo, product info and system identity.
 * Most members cast an enum to its ushort id, call the base class's
 * GetParameter/SetParameter/GetCounter/SetCounter, and scale values between module units and
 * caller units. The rest build messages and send them through Link, and some writes read the value
 * back and throw if it differs. Several getters build on others: turbo settings depend on the
 * active lift speed, and product info reads the hoist label once for each of its three fields.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions.Config;
using Valtabex.Core.Extensions;
using Valtabex.Core.ModuleHandler.ThirdGen.Settings;
using Setting = Valtabex.Core.ModuleHandler.ThirdGen.Settings.Setting;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;
using System.Linq;
using Valtabex.Core.Exceptions.ThirdGen;
using Valtabex.Core.Extensions.LiftTypes;
using System.Collections.Generic;

namespace Valtabex.Core.Modules.ThirdGen
{
    public abstract class Motorsafety : ThirdGenModule
    {
        /// <summary>
        /// Passed as the second argument of the keep-alive message sent by ResetStandbyTimer.
        /// </summary>
        private const byte DummyAddress = 0x00;
        /// <summary>
        /// Together with the position below, this selects the parameter that ReadSystemId reads;
        /// the value is taken from the first returned parameter.
        /// </summary>
        private const byte SystemIdParameterSet = 0x00;
        private const int SystemIdPositionInParameterSet = 0;
        /// <summary>
        /// SetSystemId sends and verifies only this many times, so with 1 a single mismatch on
        /// read-back throws.
        /// </summary>
        private const int NumberOfAttempts = 1;
        /// <summary>
        /// Values of the SpeedActive parameter that pick the Speed1, Speed2 or Speed3 slot;
        /// SetLiftSpeedMillimetersPerSecond always selects slot 2.
        /// </summary>
        private const int SPEED_1_INDEX = 1;
        private const int SPEED_2_INDEX = 2;
        private const int SPEED_3_INDEX = 3;
        /// <summary>
        /// Returned when SpeedActive holds any value other than 1, 2 or 3.
        /// </summary>
        private const int DEFAULT_SPEED_MILLIMETERS_PER_SECOND = 40;
        /// <summary>
        /// Fixed value reported as the battery surge time; it is not read from the module, and
        /// SetBatterySettings never writes a surge time.
        /// </summary>
        private const int BATTERY_SURGE_TIME_MS = 600;

        public Motorsafety(DestinationAddress address)
            : base(address)
        {

        }

        public override Core.Enums.PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.MotorSafety;
        }

        public Setting GetMotorsafetyParameter(MotorsafetyParameter parameter)
        {
            return GetParameter((ushort)parameter);
        }

        public void SetMotorsafetyParameter(MotorsafetyParameter parameter, ushort value)
        {
            SetParameter((ushort)parameter, value);
        }

        public uint GetMotorsafetyCounter(MotorsafetyCounter counter)
        {
            return GetCounter((ushort)counter);
        }

        public void SetMotorsafetyCounter(MotorsafetyCounter counter, uint value)
        {
            SetCounter((ushort)counter, value);
        }

        public SwLabel GetHoistSoftwareLabel()
        {
            GetHoistSerialMessage getHoistSerialMessage = new GetHoistSerialMessage(Address);
            // The reply is cast with "as", and the label is built from its SerialNo string.
            GetHoistSerialResponse getHoistSerialResponse = Link.Send(getHoistSerialMessage) as GetHoistSerialResponse;
            return new SwLabel(getHoistSerialResponse.SerialNo);
        }

        public void SetHoistSoftwareLabel(SwLabel swLabel)
        {
            // Writes the label as text, then reads it back and compares the strings. A mismatch
            // throws with both the sent message and the received reply.
            SetHoistSerialMessage setHoistSerialMessage = new SetHoistSerialMessage(Address, swLabel.ToString());
            Link.Send(setHoistSerialMessage);

            GetHoistSerialMessage getHoistSerialMessage = new GetHoistSerialMessage(Address);
            GetHoistSerialResponse getHoistSerialResponse = Link.Send(getHoistSerialMessage) as GetHoistSerialResponse;

            if (getHoistSerialResponse.SerialNo != setHoistSerialMessage.SerialNo)
            {
                throw new ConfigWriteException(setHoistSerialMessage, getHoistSerialResponse);
            }
        }

        public SystemId ReadSystemId()
        {
            var getSystemIdMsg = new GetParameterMessage(Address, SystemIdParameterSet, Motorsafety.SystemIdPositionInParameterSet);
            // The first parameter of the reply is cast straight to SystemId.
            return (SystemId)((GetParameterResponse)Link.Send(getSystemIdMsg)).Parameters[0];
        }

        public void SetSystemId(SystemId systemId)
        {
            var SetSystemIdMsg = new SetSystemIdMessage(Address, (uint)systemId);
            // The module is asked to read the id back after each send. The method returns on the
            // first match and throws once the attempts run out.
            for (int i = 0; i < Motorsafety.NumberOfAttempts; i++)
            {
                Link.Send(SetSystemIdMsg);
                if (ReadSystemId() == systemId)
                {
                    return;
                }
            }
            throw new ValueWriteException(SetSystemIdMsg);
        }

        public ProductInfo GetHoistProductInfo()
        {
            return new ProductInfo(GetHoistSerialNumber(), GetHoistProductNumber(), GetHoistProductionDate());
        }

        public void SetHoistProductInfo(ProductInfo productInfo)
        {
            // SwLabel is built from the whole ProductInfo and written as one string, so all three
            // fields are required and partial updates are rejected.
            if (productInfo.HoistSerialNumber == null || productInfo.HoistProductNumber == null || productInfo.HoistProductionDate == null)
            {
                throw new ArgumentException("Product info must contain serial number, product number and production date.");
            }
            SetHoistSoftwareLabel(new SwLabel(productInfo));
        }
        private DateTime? GetHoistProductionDate()
        {
            // The label is cast to a string and parsed again into a new SwLabel before the date is
            // extracted.
            return new SwLabel((string)GetHoistSoftwareLabel()).GetProductionDate();
        }
        public ushort GetLiftSpeedMillimetersPerSecond()
        {
            // Example: SpeedActive 2 returns the Speed2 value; 0 or 7 returns 40.
            ushort activeSpeed = GetMotorsafetyParameter(MotorsafetyParameter.SpeedActive).Value;
            switch (activeSpeed)
            {
                case SPEED_1_INDEX:
                    return GetMotorsafetyParameter(MotorsafetyParameter.Speed1).Value;
                case SPEED_2_INDEX:
                    return GetMotorsafetyParameter(MotorsafetyParameter.Speed2).Value;
                case SPEED_3_INDEX:
                    return GetMotorsafetyParameter(MotorsafetyParameter.Speed3).Value;
                default:
                    return DEFAULT_SPEED_MILLIMETERS_PER_SECOND;
            }
        }
        public void SetLiftSpeedMillimetersPerSecond(ushort speed)
        {
            // The active slot is switched to 2 before slot 2 is written. Speed1 and Speed3 keep
            // their stored values.
            SetMotorsafetyParameter(MotorsafetyParameter.SpeedActive, SPEED_2_INDEX);
            SetMotorsafetyParameter(MotorsafetyParameter.Speed2, speed);
        }

        public MotorCalibration GetMotorCalibration()
        {
            // Raw parameter values are passed unscaled, in the order gain, offset, overcurrent
            // limit.
            return new MotorCalibration(GetMotorsafetyParameter(MotorsafetyParameter.WattGain).Value,
                GetMotorsafetyParameter(MotorsafetyParameter.WattOffset).Value,
                GetMotorsafetyParameter(MotorsafetyParameter.OvercurrentLimit).Value);
        }

        public void SetMotorCalibration(MotorCalibration calibration)
        {
            // Each null field skips its write, so a partial calibration leaves the other module
            // values as they were.
            if (calibration.GainMilliwattPerKg.HasValue)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.WattGain, calibration.GainMilliwattPerKg.Value);
            }
            if (calibration.OffsetWatt.HasValue)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.WattOffset, calibration.OffsetWatt.Value);
            }
            if (calibration.OverloadLimitWatt.HasValue)
            {
                // The cast keeps only the low 16 bits of the limit.
                SetMotorsafetyParameter(MotorsafetyParameter.OvercurrentLimit, (ushort)calibration.OverloadLimitWatt.Value);
            }
        }

        public HoistSettings GetHoistSettings()
        {
            ushort lifttype2 = GetMotorsafetyParameter(MotorsafetyParameter.Lifttype2).Value;
            ushort lifttype3 = GetMotorsafetyParameter(MotorsafetyParameter.Lifttype3).Value;
            // The LiftType3 extensions give the motor and strap counts; any count above one is
            // reported as dual.
            bool hasDualMotors = ((LiftType3)lifttype3).NumberOfMotorsPerStrap() > 1;
            bool hasDualStraps = ((LiftType3)lifttype3).NumberOfStraps() > 1;
            ushort chargingCurrent = GetMotorsafetyParameter(MotorsafetyParameter.TurnoffCharge).Value;
            return new HoistSettings(lifttype2, hasDualMotors, Product.Type, chargingCurrent, hasDualStraps);
        }

        public BatterySettings GetBatterySettings()
        {
            BatterySettings settings = new BatterySettings();

            // Voltage levels are stored at one tenth of the caller's scale. For example, a stored
            // 1250 becomes 12500, and the ushort cast keeps the low 16 bits of the product.
            settings.LevelCharged = (ushort)(GetMotorsafetyParameter(MotorsafetyParameter.VoltageX4).Value * 10);
            settings.LevelLow = (ushort)(GetMotorsafetyParameter(MotorsafetyParameter.VoltageX1).Value * 10);
            settings.LevelCriticalUnloaded = (ushort)(GetMotorsafetyParameter(MotorsafetyParameter.VoltageX2Unloaded).Value * 10);
            settings.LevelCriticalLoaded = (ushort)(GetMotorsafetyParameter(MotorsafetyParameter.VoltageX2Loaded).Value * 10);
            settings.LevelHypercritical = (ushort)(GetMotorsafetyParameter(MotorsafetyParameter.VoltageX3).Value * 10);
            // Resistance is passed through without scaling.
            settings.ResistanceMilliohm = GetMotorsafetyParameter(MotorsafetyParameter.Battri).Value;
            settings.SurgeTimeMilliseconds = (ushort)BATTERY_SURGE_TIME_MS;
            // Dead time is stored in seconds. A stored 30 becomes 30000 ms, and only values up to
            // 65 fit in the ushort result.
            settings.DeadTimeMilliseconds = (ushort)(GetMotorsafetyParameter(MotorsafetyParameter.BattDeadTime).Value * 1000);
            return settings;
        }

        public void SetBatterySettings(BatterySettings settings)
        {
            if (settings.LevelCharged != null)
            {
                // This is the inverse of the read scaling. Math.Round rounds halves to even, so
                // 12504 gives 1250 and 12505 also gives 1250.
                SetMotorsafetyParameter(MotorsafetyParameter.VoltageX4, (ushort)Math.Round((settings.LevelCharged.Value / 10.0), 0));
            }
            if (settings.LevelLow != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.VoltageX1, (ushort)Math.Round((settings.LevelLow.Value / 10.0), 0));
            }
            if (settings.LevelCriticalUnloaded != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.VoltageX2Unloaded, (ushort)Math.Round((settings.LevelCriticalUnloaded.Value / 10.0), 0));
            }
            if (settings.LevelCriticalLoaded != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.VoltageX2Loaded, (ushort)Math.Round((settings.LevelCriticalLoaded.Value / 10.0), 0));
            }
            if (settings.LevelHypercritical != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.VoltageX3, (ushort)Math.Round((settings.LevelHypercritical.Value / 10.0), 0));
            }
            if (settings.ResistanceMilliohm != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.Battri, (ushort)settings.ResistanceMilliohm);
            }
            if (settings.DeadTimeMilliseconds != null)
            {
                // Milliseconds become whole seconds. 2500 gives 2.5, which rounds to 2 (even), and
                // 3500 gives 4.
                SetMotorsafetyParameter(MotorsafetyParameter.BattDeadTime, (ushort)Math.Round((settings.DeadTimeMilliseconds.Value / 1000.0), 0));
            }

        }

        public LiftTurboSettings GetLiftTurboSettings()
        {
            LiftTurboSettings settings = new LiftTurboSettings();
            ushort currentSpeedMillimetersPerSecond = GetLiftSpeedMillimetersPerSecond();
            ushort currentTurboBoostValue = GetMotorsafetyParameter(MotorsafetyParameter.TurboBoost).Value;

            // A boost of 100 means the speed is unchanged. Any other value counts as enabled,
            // including values below 100.
            settings.Enabled = currentTurboBoostValue != 100;
            // The boost acts as a percentage of the active speed. A speed of 40 with a boost of
            // 150 gives 60.
            settings.SpeedMillimetersPerSecond = (ushort)Math.Round(currentSpeedMillimetersPerSecond * (double)currentTurboBoostValue / 100, 0);
            settings.StartLimitWatt = (uint)GetMotorsafetyParameter(MotorsafetyParameter.WattStartTurbo).Value;
            settings.StopLimitWatt = (uint)GetMotorsafetyParameter(MotorsafetyParameter.WattEndTurbo).Value;
            // The activation delay is read raw from the HoistType parameter.
            settings.TurboActivationDelayMs = GetMotorsafetyParameter(MotorsafetyParameter.HoistType).Value;
            return settings;
        }

        public void SetLiftTurboSettings(LiftTurboSettings settings)
        {
            LiftTurboSettings currentSettings = GetLiftTurboSettings();
            // Falls back to the current enabled state, and to false if that is also null.
            bool turboEnabled = settings.Enabled ?? currentSettings.Enabled ?? default(bool);
            // A new boost is computed only when turbo ends up enabled and a target speed is given.
            bool newValuesValid = turboEnabled && settings.SpeedMillimetersPerSecond != null ? true : false;
            ushort currentMillimetersPerSecondSpeed = GetLiftSpeedMillimetersPerSecond();

            ushort newTurboBoostValue = 100;
            if (newValuesValid)
            {
                // The boost is derived from the active speed. A target of 60 at an active 40 gives
                // 150.
                newTurboBoostValue = (ushort)Math.Round(settings.SpeedMillimetersPerSecond.Value * 100.0 / currentMillimetersPerSecondSpeed, 0);
            }
            else if (turboEnabled)
            {
                // If turbo is enabled but no speed is given, the stored boost is kept. If turbo is
                // disabled, the boost is reset to 100.
                newTurboBoostValue = GetMotorsafetyParameter(MotorsafetyParameter.TurboBoost).Value;
            }

            // TurboBoost is written on every call, even when its value does not change.
            SetMotorsafetyParameter(MotorsafetyParameter.TurboBoost, newTurboBoostValue);
            if (settings.StartLimitWatt != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.WattStartTurbo, (ushort)settings.StartLimitWatt);
            }
            if (settings.StopLimitWatt != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.WattEndTurbo, (ushort)settings.StopLimitWatt);
            }
            if (settings.TurboActivationDelayMs != null)
            {
                SetMotorsafetyParameter(MotorsafetyParameter.HoistType, (ushort)settings.TurboActivationDelayMs);
            }
        }

        private uint GetHoistProductNumber()
        {
            return new SwLabel((string)GetHoistSoftwareLabel()).GetProductNumber();
        }

        private ulong GetHoistSerialNumber()
        {
            return new SwLabel((string)GetHoistSoftwareLabel()).GetSerialNumber();
        }

        internal DateTime GetStatisticsResetDate()
        {
            ushort daysSinceReset = GetMotorsafetyParameter(MotorsafetyParameter.Dayssincereset).Value;
            // The stored day count is converted by the HoistTimestampToDate extension.
            return ((int)daysSinceReset).HoistTimestampToDate();
        }

        internal void SetStatisticsResetDate(DateTime time)
        {
            // This is the inverse of the read conversion; the result is cast to ushort before
            // writing.
            SetMotorsafetyParameter(MotorsafetyParameter.Dayssincereset, (ushort)time.DateToHoistTimestamp());
        }

        internal void ResetStandbyTimer()
        {
            // Sends one message and reads nothing back.
            KeepAliveMessage keepAliveMessage = new KeepAliveMessage(Address, DummyAddress);
            Link.Send(keepAliveMessage);
        }

        internal byte GetNumberOfHorizontalMotors()
        {
            ushort lifttypeValue = GetMotorsafetyParameter(MotorsafetyParameter.Lifttype3).Value;
            // Only the last decimal digit of Lifttype3 is used. For example, 212 gives 2 and 213
            // gives 0, because digits other than 1 and 2 map to 0.
            byte numberOfHorizontalMotors = (byte)(lifttypeValue % 10);
            switch (numberOfHorizontalMotors)
            {
                case 1: return 1;
                case 2: return 2;
                default: return 0;
            }
        }

        internal void SetNumberOfHorizontalMotors(byte numberOfMotors)
        {
            ushort lifttypeValue = GetMotorsafetyParameter(MotorsafetyParameter.Lifttype3).Value;
            // Clears the last decimal digit and adds the new count, so 213 with 2 becomes 212. A
            // count of 10 or more would carry into the higher digits.
            int newLifttypeValue = lifttypeValue - lifttypeValue % 10;
            newLifttypeValue += numberOfMotors;
            SetMotorsafetyParameter(MotorsafetyParameter.Lifttype3, (ushort)newLifttypeValue);
        }

        public ushort GetBuzzerLevel()
        {
            return GetMotorsafetyParameter(MotorsafetyParameter.BuzzerDutyCycle).Value;
        }

        ///<summary>
        /// D6 request.
        /// </summary>
        /// <returns>Set the Hoist's battery states to zero.</returns>
        internal void ResetBatteryStates()
        {
            // The reset message is sent without any read-back.
            Link.Send(new BatteryResetMessage(Address));
        }

        internal ThirdGenErrors[] GetNotificationStatus()
        {
            var errors = new List<ThirdGenErrors>();

            //Get the current critical status of the X2 user control box
            var getX2StatusMessage = new GetParameterMessage(Address, 0, 11);

            var x2Response = (GetParameterResponse)Link.Send(getX2StatusMessage);

            // The third returned parameter is read as a set of ThirdGenErrors flags.
            var x2ControlStatus = (ThirdGenErrors)x2Response.Parameters[2];

            // When there are no errors, the result is a one-element array holding ErrorFlagNone,
            // never an empty array.
            if (x2ControlStatus == ThirdGenErrors.ErrorFlagNone)
            {
                errors.Add(ThirdGenErrors.ErrorFlagNone);
                return errors.ToArray();
            }

            // Every defined enum value is tested. ErrorFlagNone is skipped because HasFlag with a
            // zero value always returns true.
            var flags = Enum.GetValues(typeof(ThirdGenErrors));
            foreach (ThirdGenErrors flag in flags)
            {
                if (flag == ThirdGenErrors.ErrorFlagNone)
                {
                    continue;
                }
                if (x2ControlStatus.HasFlag(flag))
                {
                    errors.Add(flag);
                }
            }

            return errors.ToArray();
        }
    }
}
