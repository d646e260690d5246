/*
 * Holds the full set of hoist configuration values as nullable properties, so one Setting can
 * carry any subset of them. GetDefaultSetting builds a fresh instance in which every property has
 * a non-null value. Clone returns a copy whose properties can be changed without touching the
 * source. Dates are plain long numbers rather than DateTime values, and their defaults come from
 * two private Unix-time bounds. SerialNumber is the only property with a System.Text.Json
 * converter attribute.
 */
using Valtabex.Core.Converters;
using Valtabex.Message.Enums;
using System;
using System.Text.Json.Serialization;

namespace Valtabex.Core.Model
{
    public class Setting : ICloneable
    {
        public bool? TurboEnabled { get; set; }
        /// <summary>
        /// Turbo start and stop limits come in pairs, in grams and in watts. The defaults put start
        /// below stop in both: 5000 g to 7000 g, and 20 W to 100 W.
        /// </summary>
        public long? TurboStartLimitGram { get; set; }
        public long? TurboStopLimitGram { get; set; }
        public int? TurboSpeedMmPerS { get; set; }
        public long? TurboStartLimitWatt { get; set; }
        public long? TurboStopLimitWatt { get; set; }

        public bool? ClmEnabled { get; set; }
        public bool? ServiceEnabled { get; set; }
        /// <summary>
        /// Both service dates are long values, and GetDefaultSetting sets both to
        /// MIN_VALID_UNIX_TIME, the lower of the two bounds.
        /// </summary>
        public long? ServiceLastServiceDate { get; set; }
        public long? ServiceNextServiceDate { get; set; }

        /// <summary>
        /// The battery thresholds share one scale. Their defaults descend: charged 26000, low
        /// 25000, low trainer 22000, critical unloaded 20000, critical loaded 18000 and
        /// hypercritical 16000.
        /// </summary>
        public int? BatteryLevelCharged { get; set; }
        public int? BatteryLevelLow { get; set; }
        public int? BatteryLevelCriticalUnloaded { get; set; }
        public int? BatteryLevelCriticalLoaded { get; set; }
        public int? BatteryLevelHypercritical { get; set; }
        public int? BatteryResistanceMilliohm { get; set; }
        public int? BatterySurgeTimeMs { get; set; }
        public int? BatteryDeadTimeMs { get; set; }
        public int? BatteryLevelLowTrainer { get; set; }

        public bool? TrainerEnabled { get; set; }
        public int? TrainerMaxTrainingTimeS { get; set; }
        /// <summary>
        /// HoistSwlKg defaults to 250 and HoistStandbyTimeS to 480, with dual motor and twin both
        /// disabled.
        /// </summary>
        public int? HoistSwlKg { get; set; }
        public bool? HoistDualMotor { get; set; }
        public int? HoistStandbyTimeS { get; set; }
        public bool? HoistTwinEnabled { get; set; }
        /// <summary>
        /// GetDefaultSetting gives this and most other string properties an empty string, and
        /// leaves none of them null.
        /// </summary>
        public string HoistId { get; set; }
        public byte? NotificationBuzzerLevel { get; set; }
        /// <summary>
        /// System.Text.Json reads and writes this property through StringLongJsonConverter instead
        /// of its default long handling. The default value is 0.
        /// </summary>
        [JsonConverter(typeof(StringLongJsonConverter))]
        public long? SerialNumber { get; set; }
        /// <summary>
        /// The lift defaults are 60 mm/s normal speed, a gain of 1000 mW per kg, a 10 W power
        /// offset and a 375 W overload limit.
        /// </summary>
        public int? LiftNormalSpeedMmPerS { get; set; }
        public int? HandControlType { get; set; }
        public int? LiftMotorGainMwPerKg { get; set; }
        public int? LiftMotorPowerOffsetWatt { get; set; }
        public long? LiftMotorOverloadLimitWatt { get; set; }

        public bool? SuppressWarningChargerOff { get; set; }
        public bool? SuppressWarningChargerOn { get; set; }

        /// <summary>
        /// These byte? properties cannot exceed 255. HorizontalSpeedPct defaults to 0x5A, and the
        /// motor count defaults to 0 with the motor disabled.
        /// </summary>
        public byte? HorizontalSpeedPct { get; set; }
        public bool? HorizontalMotorEnabled { get; set; }
        public byte? HorizontalAmountOfMotors { get; set; }

        /// <summary>
        /// The four WiFi switches default to false and DHCP defaults to true. The band, security
        /// mode and EAP method default to 2, 4 and 1.
        /// </summary>
        public bool? WifiEnabled { get; set; }
        public bool? WifiTestEnabled { get; set; }
        public bool? WifiLocationDataEnabled { get; set; }
        public bool? WifiSendDataEnabled { get; set; }
        public string WifiIp { get; set; }
        public string WifiSsid { get; set; }
        public byte? WifiSecurityMode { get; set; }
        public string WifiApUsername { get; set; }
        public string WifiApPassword { get; set; }
        public string WifiNtpHostName { get; set; }
        public string WifiCloudHostName { get; set; }
        public string WifiCloudDeviceId { get; set; }
        public byte? WifiEapMethod { get; set; }
        public string WifiPrivateKeyPassword { get; set; }
        public bool? WifiDhcpEnabled { get; set; }
        public string WifiGateway { get; set; }
        public string WifiNetmask { get; set; }
        public string WifiPreferredDns { get; set; }
        public string WifiAlternativeDns { get; set; }
        public byte? WifiBand { get; set; }

        // Misc
        public bool? IrEnabled { get; set; }
        public byte? IrChannel { get; set; }

        // Scale
        public byte? ScaleType { get; set; }

        /// <summary>
        /// This is a string property, and it defaults to the text "0" rather than a number.
        /// </summary>
        public string Nomenclature { get; set; }

        // Production flags
        public bool? ProductionUl { get; set; }
        /// <summary>
        /// Of the eleven production flags, only ProductionUl above defaults to true; the other ten
        /// default to false.
        /// </summary>
        public bool? ProductionCoated { get; set; }
        public bool? ProductionInmetro { get; set; }
        public bool? ProductionHipot { get; set; }
        public bool? Production25mmTrolley { get; set; }
        public bool? ProductionSlow { get; set; }
        public bool? ProductionNl { get; set; }
        public bool? ProductionCan { get; set; }
        public bool? ProductionCn { get; set; }
        public bool? ProductionRus { get; set; }
        public bool? ProductionSg { get; set; }

        //Installation protections
        public int? InstallationMotorMaxLoadToInstallWatt { get; set; }
        /// <summary>
        /// The installation limits default to 70 W to install, 50 W overloaded, 70 W blocked and a
        /// 10 W direction difference, with the installation motor disabled and its type set to 0.
        /// </summary>
        public int? InstallationMotorOverloadedWatt { get; set; }
        public int? InstallationMotorBlockedWatt { get; set; }
        public int? InstallationMotorDirectionDiffWatt { get; set; }
        public bool? InstallationMotorEnabled { get; set; }

        public int? InstallationMotorType { get; set; }

        public int? TurboToggleDelayMs { get; set; }

        /// <summary>
        /// All five feature expiration dates default to MAX_VALID_UNIX_TIME, while the two service
        /// dates default to the lower bound.
        /// </summary>
        public long? ServiceFeatureExpirationDate { get; set; }
        public long? ClmFeatureExpirationDate { get; set; }
        public long? ScaleFeatureExpirationDate { get; set; }
        public long? TrainerFeatureExpirationDate { get; set; }
        public long? WifiFeatureExpirationDate { get; set; }

        public bool? SuppressWarningChargerOffBuzzer { get; set; }

        public bool? StandbyOnChargerOn { get; set; }
        /// <summary>
        /// MemberwiseClone copies each property value. Every property is a nullable value type or
        /// an immutable string, so changing the clone never affects this instance. The result must
        /// be cast back to Setting.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a new instance on every call, so callers can change it freely, and every
        /// property in it has a non-null value.
        /// </summary>
        public static Setting GetDefaultSetting()
        {
            // The uint constants convert implicitly to long? in this initializer.
            return new Setting
            {
                TurboEnabled = true,
                TurboStartLimitGram = 5000,
                TurboStopLimitGram = 7000,
                TurboSpeedMmPerS = 100,
                TurboStartLimitWatt = 20,
                TurboStopLimitWatt = 100,
                ClmEnabled =  true,
                ServiceEnabled = true,
                ServiceLastServiceDate = MIN_VALID_UNIX_TIME,
                ServiceNextServiceDate = MIN_VALID_UNIX_TIME,
                BatteryLevelCharged = 26000,
                BatteryLevelLow = 25000,
                BatteryLevelCriticalUnloaded = 20000,
                BatteryLevelCriticalLoaded = 18000,
                BatteryLevelHypercritical = 16000,
                BatteryResistanceMilliohm = 330,
                BatterySurgeTimeMs = 600,
                BatteryDeadTimeMs = 10000,
                BatteryLevelLowTrainer = 22000,
                TrainerEnabled = false,
                TrainerMaxTrainingTimeS = 1800,
                HoistSwlKg = 250,
                HoistDualMotor = false,
                HoistStandbyTimeS = 480,
                HoistTwinEnabled = false,
                HoistId = "",
                NotificationBuzzerLevel = 2,
                SerialNumber = 0,
                LiftNormalSpeedMmPerS = 60,
                HandControlType = 0x88969,
                LiftMotorGainMwPerKg = 1000,
                LiftMotorPowerOffsetWatt = 10,
                LiftMotorOverloadLimitWatt = 375,
                SuppressWarningChargerOff = false,
                SuppressWarningChargerOn = false,
                HorizontalSpeedPct = 0x5A,
                HorizontalMotorEnabled = false,
                HorizontalAmountOfMotors = 0,
                WifiEnabled = false,
                WifiTestEnabled = false,
                WifiLocationDataEnabled = false,
                WifiSendDataEnabled = false,
                WifiIp = "",
                WifiSsid = "",
                WifiSecurityMode = 4,
                WifiApUsername = "",
                WifiApPassword = "",
                WifiNtpHostName = "dk.pool.ntp.org",
                WifiCloudHostName = "cloud-hub.example",
                WifiCloudDeviceId = "",
                WifiEapMethod = 1,
                WifiPrivateKeyPassword = "",
                WifiDhcpEnabled = true,
                WifiGateway = "",
                WifiNetmask = "255.255.255.0",
                WifiPreferredDns = "",
                WifiAlternativeDns = "",
                WifiBand = 2,
                IrEnabled = false,
                IrChannel = 1,
                ScaleType = 0,
                Nomenclature = "0",
                ProductionUl = true,
                ProductionCoated = false,
                ProductionInmetro = false,
                ProductionHipot = false,
                Production25mmTrolley = false,
                ProductionSlow = false,
                ProductionNl = false,
                ProductionCan = false,
                ProductionCn = false,
                ProductionRus = false,
                ProductionSg = false,
                InstallationMotorMaxLoadToInstallWatt = 70,
                InstallationMotorOverloadedWatt = 50,
                InstallationMotorBlockedWatt = 70,
                InstallationMotorDirectionDiffWatt = 10,
                InstallationMotorEnabled = false,
                InstallationMotorType = 0,
                TurboToggleDelayMs = 5000,
                ServiceFeatureExpirationDate = MAX_VALID_UNIX_TIME,
                ClmFeatureExpirationDate = MAX_VALID_UNIX_TIME,
                ScaleFeatureExpirationDate = MAX_VALID_UNIX_TIME,
                TrainerFeatureExpirationDate = MAX_VALID_UNIX_TIME,
                WifiFeatureExpirationDate = MAX_VALID_UNIX_TIME,
                SuppressWarningChargerOffBuzzer = false,
                StandbyOnChargerOn = false
            };
        }

        /// <summary>
        /// This is the lower bound for the Unix-time fields, and both default service dates use it.
        /// </summary>
        private const uint MIN_VALID_UNIX_TIME = 1609459200;
        /// <summary>
        /// This is the upper bound, and every default feature expiration date uses it.
        /// </summary>
        private const uint MAX_VALID_UNIX_TIME = 4102444800; // 2100-01-01 00:00:00
    }
    
}
