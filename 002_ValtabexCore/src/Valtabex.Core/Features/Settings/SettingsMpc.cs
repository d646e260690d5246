using System;
using System.Linq;
using Valtabex.Core.Model;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.Settings
{
  /// <summary>
  /// Represents a <see cref="SettingsMpc"/> wrapper, which defines the Valtabex settings for MPC (LiftNet) systems.
  /// </summary>
  internal class SettingsMpc : ISettingsMpc, IFeature
  {
    private const byte NormalSpeedHorizontal = 90;
    private const byte ReducedSpeedHorizontal = 72;
    private const byte SlowSpeedHorizontal = 45;
    private const ushort LowestNormalLiftingSpeed = 40;

    /// <summary>
    /// Gets or sets the product associated with the settings.
    /// </summary>
    public Product Product { get; set; }

    /// <summary>
    /// Gets the battery settings.
    /// </summary>
    /// <returns>A <see cref="BatterySettings"/> model.</returns>
    public BatterySettings GetBatterySettings()
    {
      return Product.GetMpcModules().First().GetBatterySettings();
    }

    /// <summary>
    /// Sets the battery settings.
    /// </summary>
    /// <param name="settings">The battery settings.</param>
    public void SetBatterySettings(BatterySettings settings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetBatterySettings(settings);
      }
    }

    /// <summary>
    /// Gets the horizontal configuration.
    /// </summary>
    /// <returns>A <see cref="HorizontalConfig"/> model.</returns>
    public HorizontalConfig GetHorizontalConfig()
    {
      var horizontalSettingsMpc = Product.GetMpcModules().First().GetHorizontalSettings();

      HorizontalSpeed? speed = horizontalSettingsMpc.SpeedPct switch
      {
        ReducedSpeedHorizontal => HorizontalSpeed.Reduced,
        SlowSpeedHorizontal => HorizontalSpeed.Slow,
        NormalSpeedHorizontal => HorizontalSpeed.Normal,
        _ => HorizontalSpeed.Unknown,
      };

      return new HorizontalConfig(speed, horizontalSettingsMpc.NumberOfMotors);
    }

    /// <summary>
    /// Sets the horizontal configuration.
    /// </summary>
    /// <param name="horizontalConfig">A <see cref="HorizontalConfig"/> model.</param>
    public void SetHorizontalConfig(HorizontalConfig horizontalConfig)
    {
      byte? speedPct = horizontalConfig.Speed switch
      {
        HorizontalSpeed.Normal => NormalSpeedHorizontal,
        HorizontalSpeed.Reduced => ReducedSpeedHorizontal,
        HorizontalSpeed.Slow => SlowSpeedHorizontal,
        _ => null
      };

      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetHorizontalSettings(new HorizontalSettings(speedPct, horizontalConfig.NumberOfMotors));
      }
    }

    /// <summary>
    /// Gets the horizontal settings.
    /// </summary>
    /// <returns>A <see cref="HorizontalSettings"/> model.</returns>
    public HorizontalSettings GetHorizontalSettings()
    {
      return Product.GetMpcModules().First().GetHorizontalSettings();
    }

    /// <summary>
    /// Sets the installation motor settings.
    /// </summary>
    /// <param name="settings">The installation motor settings.</param>
    public void SetInstallationMotorSettings(InstallationMotorSettings settings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetInstallationMotorSettings(settings);
      }
    }

    /// <summary>
    /// Gets the installation motor settings.
    /// </summary>
    /// <returns>A <see cref="InstallationMotorSettings"/> object.</returns>
    public InstallationMotorSettings GetInstallationMotorSettings()
    {
      return Product.GetMpcModules().First().GetInstallationMotorSettings();
    }

    /// <summary>
    /// Sets the infrared (IR) channel.
    /// </summary>
    /// <param name="channel">The IR channel.</param>
    public void SetIrChannel(IrChannel channel)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetIRSettings(new IRSettings(channel));
      }
    }

    /// <summary>
    /// Gets the infrared (IR) channel.
    /// </summary>
    /// <returns>The <see cref="IrChannel"/> value.</returns>
    public IrChannel GetIrChannel()
    {
      var irSettings = Product.GetMpcModules().First().GetIRSettings();

      return irSettings.Channel.Value;
    }

    /// <summary>
    /// Gets the IR settings.
    /// </summary>
    /// <returns>A <see cref="IRSettings"/> model.</returns>
    public IRSettings getIrSettings()
    {
      return Product.GetMpcModules().First().GetIRSettings();
    }

    /// <summary>
    /// Gets the lift speed in millimeters per second.
    /// </summary>
    /// <returns>The lift speed in millimeters per second.</returns>
    public ushort GetLiftSpeedMillimetersPerSecond()
    {
      return Product.GetMpcModules().First().GetLiftSpeedMillimetersPerSecond();
    }

    /// <summary>
    /// Sets the lift speed in millimeters per second.
    /// </summary>
    /// <param name="speed">The lift speed in millimeters per second.</param>
    public void SetLiftSpeedMillimetersPerSecond(ushort speed)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetLiftSpeedMillimetersPerSecond(speed);
      }
    }

    /// <summary>
    /// Determines if the current variant is a slow variant.
    /// </summary>
    /// <returns>A boolean value indicating whether the variant is slow or not.</returns>
    public bool IsSlowVariant()
    {
      return GetLiftSpeedMillimetersPerSecond() < LowestNormalLiftingSpeed;
    }

    /// <summary>
    /// Sets the settings for the lift turbo.
    /// </summary>
    /// <param name="settings">The lift turbo settings.</param>
    public void SetLiftTurboSettings(LiftTurboSettings settings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetLiftTurboSettings(settings);
      }
    }

    /// <summary>
    /// Retrieves the settings for the lift turbo.
    /// </summary>
    /// <returns>The model containing the lift turbo settings.</returns>
    public LiftTurboSettings GetLiftTurboSettings()
    {
      return Product.GetMpcModules().First().GetLiftTurboSettings();
    }

    /// <summary>
    /// Retrieves the LiftTurboWeight Settings(it can be null)
    /// </summary>
    /// <returns></returns>
    public LiftTurboWeightSettings GetLiftTurboWeightSettings()
    {
      return Product.GetMpcModules().First().GetLiftTurboWeightSettings();
    }

    /// <summary>
    /// Sets the settings for the lift turbo weight.
    /// </summary>
    /// <param name="settings">The lift turbo weight settings.</param>
    public void SetLiftTurboWeightSettings(LiftTurboWeightSettings settings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetLiftTurboWeightSettings(settings);
      }
    }

    /// <summary>
    /// Retrieves the sate of the Hoist Buzzer.
    /// </summary>
    /// <returns>Current Buzzer state.</returns>
    public BuzzerLevel GetBuzzerLevel()
    {
      return Product.GetMpcModules().First().GetBuzzerLevel();
    }

    /// <summary>
    /// Sets the state of the Hoist Buzzer.
    /// </summary>
    /// <param name="level">State of the Hoist Buzzer.</param>
    public void SetBuzzerLevel(BuzzerLevel level)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetBuzzerLevel(level);
      }
    }

    /// <summary>
    /// Gets the DateTime of the tower clock in the hoist.
    /// </summary>
    /// <returns>DateTime.</returns>
    public DateTime GetHoistDateTime()
    {
      return Product.GetMpcModules().First().GetHoistDateTime();
    }

    /// <summary>
    /// Synchronize time and date of tower clock in the hoist.
    /// </summary>
    /// <param name="dateTime">Date and time that will be written the hoist tower clock.</param>
    public void SetHoistDateTime(DateTime dateTime)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetHoistDateTime(dateTime);
      }
    }

    /// <summary>
    /// Retrieves the hoist id in the hoist.
    /// </summary>
    /// <returns>Hoist id.</returns>
    public string GetHoistId()
    {
      return Product.GetMpcModules().First().GetHoistId();
    }

    /// <summary>
    /// Writes the hoist id in the hoist.
    /// </summary>
    /// <param name="id">Hoist id.</param>
    public void SetHoistId(string id)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetHoistId(id);
      }
    }

    /// <summary>
    /// Gets the clm settings.
    /// </summary>
    /// <returns>The clm settings.</returns>
    public ClmSettings GetClmSettings()
    {
      return Product.GetMpcModules().First().GetClmSettings();
    }

    /// <summary>
    /// Gets the service settings.
    /// </summary>
    /// <returns>The service settings.</returns>
    public ServiceSettings GetServiceSettings()
    {
      return Product.GetMpcModules().First().GetServiceSettings();
    }

    /// <summary>
    /// Sets the service settings for the product.
    /// </summary>
    /// <param name="serviceSettings">The service settings to be set.</param>
    public void SetServiceSettings(ServiceSettings serviceSettings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetServiceSettings(serviceSettings);
      }
    }

    /// <summary>
    /// Retrieves the settings for the trainer.
    /// </summary>
    /// <returns>The trainer settings.</returns>
    public TrainerSettings GetTrainerSettings()
    {
      return Product.GetMpcModules().First().GetTrainerSettings();
    }

    /// <summary>
    /// Sets the trainer settings for the module.
    /// </summary>
    /// <param name="settings">The trainer settings to be set.</param>
    public void SetTrainerSettings(TrainerSettings settings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetTrainerSettings(settings);
      }
    }

    /// <summary>
    /// Retrieves the motor calibration settings.
    /// </summary>
    /// <param name="hoistRole">The role of the hoist (default is <see cref="HoistRole.LeaderHoist"/>).</param>
    /// <returns>A <see cref="MotorCalibration"/> object representing the motor calibration settings.</returns>
    public MotorCalibration GetMotorCalibration(HoistRole hoistRole = HoistRole.LeaderHoist)
    {
      return Product.GetMpcModules(hoistRole).First().GetMotorCalibration();
    }

    /// <summary>
    /// Sets the motor calibration settings.
    /// </summary>
    /// <param name="calibration">The calibration settings to be set.</param>
    /// <param name="hoistRole">The role of the hoist that will be calibrated. Optional.</param>
    public void SetMotorCalibration(MotorCalibration calibration, HoistRole? hoistRole = null)
    {
      foreach (Mpc mpc in Product.GetMpcModules(hoistRole))
      {
        mpc.SetMotorCalibration(calibration);
      }
    }

    /// <summary>
    /// Gets the hoist product info.
    /// </summary>
    /// <returns>The hoist product info.</returns>
    public ProductInfo GetHoistProductInfo()
    {
      return Product.GetMpcModules().First().GetHoistProductInfo();
    }

    /// <summary>
    /// Sets the hoist product info.
    /// </summary>
    /// <param name="info">The hoist product info.</param>
    public void SetHoistProductInfo(ProductInfo info)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetHoistProductInfo(info);
      }
    }

    /// <summary>
    /// Gets the hoist settings.
    /// </summary>
    /// <returns>The hoist settings.</returns>
    public HoistSettings GetHoistSettings()
    {
      return Product.GetMpcModules().First().GetHoistSettings();
    }

    /// <summary>
    /// Sets the hoist settings for the product.
    /// </summary>
    /// <param name="settings">The hoist settings to set.</param>
    public void SetHoistSettings(HoistSettings settings)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetHoistSettings(settings);
      }
    }

    /// <summary>
    /// Returns the number of Straps+LiftMotors+HorizontalMotors as string.
    /// </summary>
    /// <returns>The number of Straps+LiftMotors+HorizontalMotors.</returns>
    public string GetStrapsLiftMotorsHorizontalMotors()
    {
      var numberOfMotors = 0;
      HoistSettings hoistSettings = GetHoistSettings();
      var isDualMotor = hoistSettings.DualMotor!.Value;

      if (Product.Type == ProductType.LiftatorMe)
      {
        numberOfMotors = 200;

        if (isDualMotor)
        {
          numberOfMotors = numberOfMotors + 40;
        }
        else
        {
          numberOfMotors = numberOfMotors + 20;
        }
      }
      else
      {
        numberOfMotors = 100;

        if (isDualMotor)
        {
          numberOfMotors += 20;
        }
        else
        {
          numberOfMotors += 10;
        }
      }

      HorizontalConfig horizontalConfig = GetHorizontalConfig();
      numberOfMotors += horizontalConfig.NumberOfMotors!.Value;

      return numberOfMotors.ToString();
    }

    /// <summary>
    /// Retrieves the hoist charging method based on the charger settings.
    /// </summary>
    /// <returns>The hoist charging method.</returns>
    public ChargeMethod GetHoistChargingMethod()
    {
      ChargerSettings settings = Product.GetMpcModules().First().GetChargerSettings();
      if (settings.SuppressChargerOffWarning == false && settings.SuppressChargerOnWarning == false && settings.SuppressChargerOffBuzzerWarning == false)
      {
        return ChargeMethod.Permanent;
      }

      if (settings.SuppressChargerOffWarning == true && settings.SuppressChargerOnWarning == false)
      {
        return ChargeMethod.Docking;
      }

      if (settings.SuppressChargerOffWarning == false && settings.SuppressChargerOnWarning == true && settings.SuppressChargerOffBuzzerWarning == true)
      {
        return ChargeMethod.PermanentMuted;
      }

      return ChargeMethod.Unknown;
    }

    /// <summary>
    /// Sets the hoist charging method.
    /// </summary>
    /// <param name="chargeMethod">The charging method.</param>
    public void SetHoistChargingMethod(ChargeMethod chargeMethod)
    {
      ChargerSettings? settings = null;
      switch (chargeMethod)
      {
        case ChargeMethod.Permanent:
          settings = new ChargerSettings(false, false, false, null);
          break;
        case ChargeMethod.Docking:
          settings = new ChargerSettings(true, false, true, null);
          break;
        case ChargeMethod.PermanentMuted:
          settings = new ChargerSettings(false, true, true, null);
          break;
        default:
          return;
      }

      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetChargerSettings(settings.Value);
      }
    }

    /// <summary>
    /// Retrieves the state of the standby when the hoist is docked.
    /// </summary>
    /// <returns>
    /// True if the standby is enabled when the hoist is docked; otherwise, false.
    /// </returns>
    public bool GetStandbyOnDocked()
    {
      ChargerSettings settings = Product.GetMpcModules().First().GetChargerSettings();
      return (bool)settings.StandbyOnChargerOn!;
    }

    /// <summary>
    /// Sets the standby state when the device is docked.
    /// </summary>
    /// <param name="standbyOnDocked">If set to <c>true</c>, the device will go into standby mode when docked.</param>
    public void SetStandbyOnDocked(bool standbyOnDocked)
    {
      foreach (Mpc mpc in Product.GetMpcModules())
      {
        mpc.SetChargerSettings(new ChargerSettings(null, null, null, standbyOnDocked));
      }
    }

    /// <summary>
    /// Gets the scale settings.
    /// </summary>
    /// <returns>A <see cref="ScaleSettings"/> model.</returns>
    public ScaleSettings getScaleSettings()
    {
      return Product.GetMpcModules().First().GetScaleSettings();
    }

    /// <summary>
    /// Gets the Wi-Fi settings of the product.
    /// </summary>
    /// <returns>The <see cref="WiFiSettings"/> object representing the Wi-Fi settings.</returns>
    public WiFiSettings GetWiFiSettings()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiSettings();
    }

    /// <summary>
    /// Sets the Wi-Fi settings for the product.
    /// </summary>
    /// <param name="wiFiSettings">The Wi-Fi settings to be set.</param>
    public void SetWiFiSettings(WiFiSettings wiFiSettings)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiSettings(wiFiSettings);
      }
    }

    /// <summary>
    /// Retrieves the Wi-Fi WPA/WPA2/WPA3 pre-shared key (PSK).
    /// </summary>
    /// <returns>The Wi-Fi WPA PSK as a string.</returns>
    public string GetWpaPsk()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiWpaPsk();
    }

    /// <summary>
    /// Sets the Wi-Fi WPA/WPA2/WPA3 pre-shared key (PSK) for the device.
    /// </summary>
    /// <param name="pwd">The WPA/WPA2/WPA3 key to be set.</param>
    public void SetWpaPsk(string pwd)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiWpaPsk(pwd);
      }
    }

    /// <summary>
    /// Gets the EAP password.
    /// </summary>
    /// <returns>The EAP password.</returns>
    public string GetEapPassword()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiEapPassword();
    }

    /// <summary>
    /// Sets the EAP password.
    /// </summary>
    /// <param name="pwd">The EAP password.</param>
    public void SetEapPassword(string pwd)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiEapPassword(pwd);
      }
    }

    /// <summary>
    /// Gets the EAP user name.
    /// </summary>
    /// <returns>The EAP user name.</returns>
    public string GetEapUserName()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiEapUserName();
    }

    /// <summary>
    /// Sets the EAP username.
    /// </summary>
    /// <param name="usrName">The EAP username to be set.</param>
    public void SetEapUsername(string usrName)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiEapUsername(usrName);
      }
    }

    /// <summary>
    /// Gets the host name.
    /// </summary>
    /// <returns>The host name.</returns>
    public string GetHostName()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiHostName();
    }

    /// <summary>
    /// Sets the host name for the WiFi connection.
    /// </summary>
    /// <param name="hostName">The host name to be set.</param>
    public void SetHostName(string hostName)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiHostName(hostName);
      }
    }

    /// <summary>
    /// Gets the IP settings.
    /// </summary>
    /// <returns>The IP settings.</returns>
    public IpSettings GetIPSettings()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiIpSettings();
    }

    /// <summary>
    /// Sets the IP settings for the MpcIot object.
    /// </summary>
    /// <param name="ipSettings">The IP settings to be set.</param>
    public void SetIPSettings(IpSettings ipSettings)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiIpSettings(ipSettings);
      }
    }

    /// <summary>
    /// Gets the Service Set Identifier (SSID) mode for the WiFi IOT device.
    /// </summary>
    /// <returns>A string that represents the WiFi SSID mode.</returns>
    public string GetSsid()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiSsid();
    }

    /// <summary>
    /// Sets the SSID (Service Set Identifier) for the WiFi connection.
    /// </summary>
    /// <param name="ssid">The new SSID value to set.</param>
    public void SetSsid(string ssid)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiSsid(ssid);
      }
    }

    /// <summary>
    /// Retrieves the protection mode.
    /// </summary>
    /// <returns>The protection mode.</returns>
    public ProtectionMode GetProtectionMode()
    {
      return (ProtectionMode)Product.GetMpcAdvancedModules().First().GetWiFiSecurityMode();
    }

    /// <summary>
    /// Sets the protection mode of the IoT devices.
    /// </summary>
    /// <param name="mode">The protection mode to set.</param>
    public void SetProtectionMode(ProtectionMode mode)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiSecurityMode((WifiSecurityMode)(byte)mode);
      }
    }

    /// <summary>
    /// Retrieves the EAP method.
    /// </summary>
    /// <returns>The <see cref="EapMethod"/> of the Wi-Fi connection.</returns>
    public EapMethod GetEapMethod()
    {
      return Product.GetMpcAdvancedModules().First().GetEapMethod();
    }

    /// <summary>
    /// Sets the EAP method for the Wi-Fi connection.
    /// </summary>
    /// <param name="method">The EAP method to be set.</param>
    public void SetEapMethod(EapMethod method)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiEapMethod(method);
      }
    }

    /// <summary>
    /// Gets the WiFi band setting.
    /// </summary>
    /// <returns>The WiFi band setting.</returns>
    public WifiBand GetBand()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiBand();
    }

    /// <summary>
    /// Sets the WiFi band for the MpcIot Object.
    /// </summary>
    /// <param name="band">The WiFi band to set.</param>
    public void SetBand(WifiBand band)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiBand(band);
      }
    }

    /// <summary>
    /// Sets the device identifier.
    /// </summary>
    /// <param name="id">The device identifier.</param>
    public void SetDeviceId(string id)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiDeviceId(id);
      }
    }

    /// <summary>
    /// Gets the device identifier.
    /// </summary>
    /// <returns>The device identifier.</returns>
    public string GetDeviceId()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiDeviceId();
    }

    /// <summary>
    /// Gets the client ports.
    /// </summary>
    /// <returns>The client ports.</returns>
    public ClientPorts GetClientPorts()
    {
      return Product.GetMpcAdvancedModules().First().GetClientPorts();
    }

    /// <summary>
    /// Sets the client ports for the MpcIot object.
    /// </summary>
    /// <param name="clientPorts">The client ports to set.</param>
    public void SetClientPorts(ClientPorts clientPorts)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetClientPorts(clientPorts);
      }
    }

    /// <summary>
    /// Gets the ntp host.
    /// </summary>
    /// <returns>The ntp host.</returns>
    public string GetNtpHost()
    {
      return Product.GetMpcAdvancedModules().First().GetWiFiNtpHost();
    }

    /// <summary>
    /// Sets the WiFi NTP host.
    /// </summary>
    /// <param name="ntpHost">The NTP host to set.</param>
    public void SetNtpHost(string ntpHost)
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiNtpHost(ntpHost);
      }
    }

    /// <summary>
    /// Gets the WiFi configuration.
    /// </summary>
    /// <returns>The WiFi configuration.</returns>
    public WiFiConfig GetWiFiConfig()
    {
      return new WiFiConfig(
        GetWpaPsk(),
        GetEapPassword(),
        GetEapUserName(),
        GetDeviceId(),
        string.Empty,
        GetHostName(),
        GetIPSettings(),
        GetSsid(),
        GetNtpHost(),
        GetProtectionMode(),
        GetEapMethod(),
        GetBand(),
        GetClientPorts(),
        0,
        default(bool));
    }

    /// <summary>
    /// Sets the WiFi configuration.
    /// </summary>
    /// <param name="wiFiConfig">The WiFi configuration to set.</param>
    public void SetWiFiConfig(WiFiConfig wiFiConfig)
    {
      SetWpaPsk(wiFiConfig.WpaPsk);
      SetEapPassword(wiFiConfig.EapPassword);
      SetEapUsername(wiFiConfig.EapUserName);
      SetDeviceId(wiFiConfig.DeviceId);
      SetHostName(wiFiConfig.HostNameIot);
      SetIPSettings(wiFiConfig.IPSettings);
      SetSsid(wiFiConfig.Ssid);
      SetNtpHost(wiFiConfig.NtpHost);
      SetProtectionMode(wiFiConfig.ProtectionMode);
      SetEapMethod(wiFiConfig.EapMethod);
      SetBand(wiFiConfig.Band);
      SetClientPorts(wiFiConfig.ClientPorts);
      Product.Reboot();
    }

    /// <summary>
    /// Sets the product into an inactive state, effectively deactivating
    /// its wifi functionality.
    /// </summary>
    private void SetInactive()
    {
      foreach (MpcAdvanced mpcIot in Product.GetMpcAdvancedModules())
      {
        mpcIot.SetWiFiInactive();
      }
    }
  }
}
