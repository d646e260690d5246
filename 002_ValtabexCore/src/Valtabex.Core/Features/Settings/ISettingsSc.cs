/*
 * Declares the Sc hoist settings feature as getters and setters for battery, lift speed, turbo,
 * buzzer and clock, motor calibration, product info and general hoist settings. It has no WiFi,
 * horizontal or service settings.
 */
using System;

using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.Settings
{
    public interface ISettingsSc : IFeature
    {
        #region BatterySettings

        BatterySettings GetBatterySettings();
        void SetBatterySettings(BatterySettings settings);

        #endregion

        #region LiftSpeed

        ushort GetLiftSpeedMillimetersPerSecond();
        void SetLiftSpeedMillimetersPerSecond(ushort speed);
        bool IsSlowVariant();

        #endregion

        #region LiftTurboSettings

        LiftTurboSettings GetLiftTurboSettings();
        void SetLiftTurboSettings(LiftTurboSettings settings);

        #endregion 

        #region MiscellaneousSettings

        BuzzerLevel GetBuzzerLevel();
        void SetBuzzerLevel(BuzzerLevel level);
        DateTime GetHoistDateTime();
        void SetHoistDateTime(DateTime dateTime);

        #endregion

        #region MotorCalibaration 
       
        /// <summary>
        /// Unlike the MPC and ThirdGen interfaces, calibration here takes no hoist role, so one
        /// calibration is read or written.
        /// </summary>
        MotorCalibration GetMotorCalibration();
        void SetMotorCalibration(MotorCalibration calibration);

        #endregion

        #region ProductInfo

        ProductInfo GetHoistProductInfo();
        void SetHoistProductInfo(ProductInfo info);

        #endregion 

        #region Settings

        HoistSettings GetHoistSettings();
        void SetHoistSettings(HoistSettings settings);
        /// <summary>
        /// The straps and motors description is read-only. Charging method has a get and set pair.
        /// </summary>
        string GetStrapsLiftMotorsHorizontalMotors();
        ChargeMethod GetHoistChargingMethod();
        void SetHoistChargingMethod(ChargeMethod chargeMethod);
        /// <summary>
        /// DefaultSettings takes no arguments and returns nothing. Any effect can only be observed
        /// through the getters.
        /// </summary>
        void DefaultSettings();
          

        #endregion Settings
    }
}
