/*
 * Declares the third-generation hoist settings feature as getters and setters grouped by area:
 * battery, horizontal config, lift speed, turbo, miscellaneous items, motor calibration, product
 * info, general settings and WiFi. Compared with the MPC interface it adds a turbo-delayed flag, a
 * service-expired warning sound flag, a software label and a host port. It omits installation
 * motor, infrared, scale and turbo weight settings.
 */
using System;

using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.Settings
{
    public interface ISettingsThirdGen : IFeature
    {
        #region BatterySettings

        BatterySettings GetBatterySettings();
        void SetBatterySettings(BatterySettings settings);

        #endregion

        #region HorizontalConfig
        
        /// <summary>
        /// Only the HorizontalConfig pair exists here. There is no separate HorizontalSettings
        /// getter.
        /// </summary>
        HorizontalConfig GetHorizontalConfig();
        void SetHorizontalConfig(HorizontalConfig horizontalConfig);
        
        #endregion

        #region LiftSpeed

        ushort GetLiftSpeedMillimetersPerSecond();
        void SetLiftSpeedMillimetersPerSecond(ushort speed);
        bool IsSlowVariant();

        #endregion

        #region LiftTurboSettings

        LiftTurboSettings GetLiftTurboSettings();
        void SetLiftTurboSettings(LiftTurboSettings settings);
        /// <summary>
        /// Turbo delay is a single bool pair, kept apart from the LiftTurboSettings object.
        /// </summary>
        bool GetTurboDelayedSettings();
        void SetTurboDelayedSettings(bool turboDelayet);

        #endregion

        #region MiscellaneousSettings

        BuzzerLevel GetBuzzerLevel();
        void SetBuzzerLevel(BuzzerLevel level);
        DateTime GetHoistDateTime();
        void SetHoistDateTime(DateTime dateTime);

        string GetHoistId();
        void SetHoistId(string id);

        ServiceSettings GetServiceSettings();
        void SetServiceSettings(ServiceSettings serviceSettings);
        /// <summary>
        /// The warning sound for expired service is a bool pair, separate from the ServiceSettings
        /// object.
        /// </summary>
        bool GetServiceExpiredWarningSoundEnabled();
        void SetServiceExpiredWarningSoundEnabled(bool enabled);
      
        #endregion 

        #region MotorCalibration

        /// <summary>
        /// Reading defaults to LeaderHoist, while the setter's role defaults to null. Calls without
        /// a role therefore do not pass the same value to both.
        /// </summary>
        MotorCalibration GetMotorCalibration(HoistRole hoistRole = HoistRole.LeaderHoist);
        void SetMotorCalibration(MotorCalibration calibration, HoistRole? hoistRole = null);

        #endregion

        #region ProductInfo

        ProductInfo GetHoistProductInfo();
        /// <summary>
        /// The software label is a read-only string.
        /// </summary>
        string GetSwLabel();
        void SetHoistProductInfo(ProductInfo info);

        #endregion 

        #region Settings

        /// <summary>
        /// HoistSettings can only be read here, unlike the MPC and Sc interfaces, which also offer
        /// a setter.
        /// </summary>
        HoistSettings GetHoistSettings();
        string GetStrapsLiftMotorsHorizontalMotors();
        ChargeMethod GetHoistChargingMethod();
        void SetHoistChargingMethod(ChargeMethod chargeMethod);

        #endregion Settings

        #region WiFiSettings

        /// <summary>
        /// WiFi is set field by field or through WiFiConfig below. There is no WiFiSettings object.
        /// </summary>
        string GetWpaPsk();
        void SetWpaPsk(string pwd);
        string GetEapPassword();     
        void SetEapPassword(string pwd);
        string GetEapUserName();
        void SetEapUsername(string usrName);
        string GetHostName();
        void SetHostName(string hostName);
        IpSettings GetIPSettings();
        void SetIPSettings(IpSettings ipSettings);    
        string GetSsid();
        void SetSsid(string ssid);
        ProtectionMode GetProtectionMode();
        void SetProtectionMode(ProtectionMode mode);
        EapMethod GetEapMethod();
        void SetEapMethod(EapMethod method);
        WifiBand GetBand();
        void SetBand(WifiBand band);
        /// <summary>
        /// The host port is a ushort, so any port number from 0 to 65535 fits.
        /// </summary>
        ushort GetHostPort();
        void SetHostPort(ushort port);
        WiFiConfig GetWiFiConfig();
        void SetWiFiConfig(WiFiConfig wiFiConfig);

        #endregion

    }
}
