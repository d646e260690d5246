/*
 * Declares the MPC hoist settings feature as getters and setters grouped by area: battery,
 * horizontal drive, installation motor, infrared, lift speed and turbo, miscellaneous items, motor
 * calibration, product info, general hoist settings and WiFi. Several areas are exchanged as whole
 * model objects. WiFi is also exposed field by field.
 */
using System;

using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.Settings
{
    public interface ISettingsMpc : IFeature
    {
        #region BatterySettings

        BatterySettings GetBatterySettings();
        void SetBatterySettings(BatterySettings settings);

        #endregion

        #region HorizontalConfig
        
        HorizontalConfig GetHorizontalConfig();
        void SetHorizontalConfig(HorizontalConfig horizontalConfig);
        /// <summary>
        /// HorizontalSettings can only be read. HorizontalConfig above has both a getter and a
        /// setter.
        /// </summary>
        HorizontalSettings GetHorizontalSettings();
        #endregion

        #region InstallationMotorSettings

        void SetInstallationMotorSettings(InstallationMotorSettings settings);
        InstallationMotorSettings GetInstallationMotorSettings();

        #endregion

        #region IRSettings

        /// <summary>
        /// The IR channel has its own get and set pair, while the full IRSettings object below can
        /// only be read.
        /// </summary>
        void SetIrChannel(IrChannel channel);
        IrChannel GetIrChannel();

        IRSettings getIrSettings();

        #endregion

        #region LiftSpeed

        /// <summary>
        /// Speed travels as a ushort, so any value from 0 to 65535 fits. IsSlowVariant is a
        /// separate read-only query with no setter.
        /// </summary>
        ushort GetLiftSpeedMillimetersPerSecond();
        void SetLiftSpeedMillimetersPerSecond(ushort speed);
        bool IsSlowVariant();

        #endregion

        #region LiftTurboSettings

        LiftTurboSettings GetLiftTurboSettings();
        void SetLiftTurboSettings(LiftTurboSettings settings);

        #endregion 

        #region LiftTurboWeightSettings

        /// <summary>
        /// Turbo weight settings form a separate object from the turbo settings above, so each is
        /// written on its own.
        /// </summary>
        LiftTurboWeightSettings GetLiftTurboWeightSettings();
        void SetLiftTurboWeightSettings(LiftTurboWeightSettings settings);

        #endregion

        #region MiscellaneousSettings

        BuzzerLevel GetBuzzerLevel();
        void SetBuzzerLevel(BuzzerLevel level);
        DateTime GetHoistDateTime();
        void SetHoistDateTime(DateTime dateTime);

        string GetHoistId();
        void SetHoistId(string id);

        /// <summary>
        /// ClmSettings has only a getter. Service and trainer settings can be both read and
        /// written.
        /// </summary>
        ClmSettings GetClmSettings();
        void SetServiceSettings(ServiceSettings serviceSettings);
        ServiceSettings GetServiceSettings();
        TrainerSettings GetTrainerSettings();
        void SetTrainerSettings(TrainerSettings settings);

        #endregion MiscellaneousSettings

        #region MotorCalibration
      
        /// <summary>
        /// When no role is passed, reading targets LeaderHoist, but the setter's role defaults to
        /// null. A set call without a role therefore passes null, not LeaderHoist.
        /// </summary>
        MotorCalibration GetMotorCalibration(HoistRole hoistRole = HoistRole.LeaderHoist);
        void SetMotorCalibration(MotorCalibration calibration, HoistRole? hoistRole = null);

        #endregion

        #region ProductInfo

        ProductInfo GetHoistProductInfo();
        void SetHoistProductInfo(ProductInfo info);

        #endregion 

        #region Settings

        HoistSettings GetHoistSettings();
        void SetHoistSettings(HoistSettings settings);
        /// <summary>
        /// The straps and motors description is a read-only string. Charging method and
        /// standby-on-docked each have a get and set pair.
        /// </summary>
        string GetStrapsLiftMotorsHorizontalMotors();
        ChargeMethod GetHoistChargingMethod();
        void SetHoistChargingMethod(ChargeMethod chargeMethod);
        bool GetStandbyOnDocked();
        void SetStandbyOnDocked(bool standbyOnDocked);

        #endregion Settings

        #region ScaleSettings

        /// <summary>
        /// Scale settings can only be read through this interface.
        /// </summary>
        ScaleSettings getScaleSettings();        

        #endregion

        #region WiFiSettings

        /// <summary>
        /// WiFi can be handled as a WiFiSettings object, as a WiFiConfig object at the end, or
        /// field by field through the pairs between them.
        /// </summary>
        WiFiSettings GetWiFiSettings();
        void SetWiFiSettings(WiFiSettings wiFiSettings);
        /// <summary>
        /// The WPA pre-shared key, EAP password and EAP user name are passed as strings in both
        /// directions.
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
        /// The device id, client ports and NTP host pairs have no counterpart in the ThirdGen
        /// settings interface.
        /// </summary>
        void SetDeviceId(string id);
        string GetDeviceId();
        ClientPorts GetClientPorts();
        void SetClientPorts(ClientPorts clientPorts);
        string GetNtpHost();
        void SetNtpHost(string ntpHost);
        WiFiConfig GetWiFiConfig();
        void SetWiFiConfig(WiFiConfig wiFiConfig);

        #endregion

    }
}
