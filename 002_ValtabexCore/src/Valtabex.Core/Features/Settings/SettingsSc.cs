/*
 * Presents the SC modules of a Product as one set of settings. Each getter reads only the first
 * module returned by Product.GetScModules(), and each setter writes the same value to every module
 * in that sequence, so the modules are expected to stay alike. If the sequence is empty, getters
 * throw from First() and setters do nothing. A few values are derived rather than passed through:
 * the slow-variant check, the motor description string, and the charge method, which maps to and
 * from three charger suppression flags.
 */
using System;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.Settings
{
    class SettingsSc : ISettingsSc
    {
        /// <summary>
        /// Lift speed threshold in millimetres per second. For example, a speed of 35 makes
        /// IsSlowVariant true, while 40 or more makes it false.
        /// </summary>
        private const ushort LowestNormalLiftingSpeed = 40;

        /// <summary>
        /// Must be assigned before any method is called, because every member reaches the modules
        /// through Product.GetScModules().
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Reads only the first module. This relies on the setters having written identical values
        /// to all modules.
        /// </summary>
        public BatterySettings GetBatterySettings()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetBatterySettings();
        }

        /// <summary>
        /// Passes the same settings object to each module in turn. If one module throws, the
        /// modules after it keep their old settings.
        /// </summary>
        public void SetBatterySettings(BatterySettings settings)
        {
            var scModules = Product.GetScModules();

            foreach (var scModule in scModules)
            {
                scModule.SetBatterySettings(settings);
            }
        }

        public ushort GetLiftSpeedMillimetersPerSecond()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetLiftSpeedMillimetersPerSecond();
        }

        public void SetLiftSpeedMillimetersPerSecond(ushort speed)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetLiftSpeedMillimetersPerSecond(speed);
            }
        }

        /// <summary>
        /// Uses the first module's speed against LowestNormalLiftingSpeed.
        /// </summary>
        public bool IsSlowVariant()
        {
            return GetLiftSpeedMillimetersPerSecond() < LowestNormalLiftingSpeed;
        }

        public void SetLiftTurboSettings(LiftTurboSettings settings)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetLiftTurboSettings(settings);
            }
        }

        public LiftTurboSettings GetLiftTurboSettings()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetLiftTurboSettings();
        }

        /// <summary>
        /// Returns the buzzer level for the first SC Module.
        /// This method assumes that all SC modules have same settings.
        /// </summary>
        /// <returns>The buzzer level.</returns>
        public BuzzerLevel GetBuzzerLevel()
        {
            // The cast goes by underlying numeric value, so the core and message BuzzerLevel enums
            // must keep matching values.
            return (BuzzerLevel)Product.GetScModules().First().GetBuzzerLevel();
        }
        
        public void SetBuzzerLevel(BuzzerLevel level)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                // Casts back to the message enum by numeric value, the reverse of the cast in
                // GetBuzzerLevel.
                scModule.SetBuzzerLevel((Valtabex.Message.Enums.Sc.BuzzerLevel)level);
            }
        }

        public DateTime GetHoistDateTime()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetHoistDateTime();
        }

        /// <summary>
        /// Every module receives the same DateTime value, written one module at a time.
        /// </summary>
        public void SetHoistDateTime(DateTime dateTime)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetHoistDateTime(dateTime);
            }
        }

        public MotorCalibration GetMotorCalibration()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetMotorCalibration();
        }

        public void SetMotorCalibration(Model.MotorCalibration calibration)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetMotorCalibration(calibration);
            }
        }

        public ProductInfo GetHoistProductInfo()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetHoistProductInfo();
        }

        public void SetHoistProductInfo(ProductInfo info)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetHoistProductInfo(info);
            }
        }

        public HoistSettings GetHoistSettings()
        {
            var scModule = Product.GetScModules().First();
            return scModule.GetHoistSettings();
        }

        public void SetHoistSettings(HoistSettings settings)
        {
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetHoistSettings(settings);
            }
        }

        /// <summary>
        /// Builds the number from a base chosen by product type plus a motor count step, then
        /// returns it as text. For example, ScBathroom with dual motor gives 200 + 40 = "240", and
        /// any other type with a single motor gives 100 + 10 = "110".
        /// </summary>
        public string GetStrapsLiftMotorsHorizontalMotors()
        {
            int movement;
            var settings = GetHoistSettings();
            var dualMotor = settings.DualMotor.Value;

            if (Product.Type == ProductType.ScBathroom)
            {
                movement = 200;
                movement += dualMotor ? 40 : 20;
            }
            else
            {
                movement = 100;
                movement += dualMotor ? 20 : 10;
            }

            return movement.ToString();
        }

        /// <summary>
        /// Maps the first module's three flags. Off, on and buzzer all false gives Permanent. Off
        /// true, on false, buzzer true gives Docking. Off false, on false, buzzer true gives
        /// PermanentMuted. Any other combination, for example a suppressed on-warning, gives
        /// Unknown.
        /// </summary>
        public ChargeMethod GetHoistChargingMethod()
        {
            var chargerSettings = Product.GetScModules().First().GetChargerSettings();

            return false == chargerSettings.SuppressChargerOffWarning && 
                   false == chargerSettings.SuppressChargerOnWarning &&
                   false == chargerSettings.SuppressChargerOffBuzzerWarning
                ? ChargeMethod.Permanent
                : true == chargerSettings.SuppressChargerOffWarning && 
                  false == chargerSettings.SuppressChargerOnWarning &&
                  true == chargerSettings.SuppressChargerOffBuzzerWarning
                    ? ChargeMethod.Docking
                    : false == chargerSettings.SuppressChargerOffWarning && 
                      false == chargerSettings.SuppressChargerOnWarning &&
                      true == chargerSettings.SuppressChargerOffBuzzerWarning
                        ? ChargeMethod.PermanentMuted
                        : ChargeMethod.Unknown;
        }

        /// <summary>
        /// Inverse of GetHoistChargingMethod: each known method produces exactly the flag
        /// combination that the getter maps back to it.
        /// </summary>
        public void SetHoistChargingMethod(ChargeMethod chargeMethod)
        {
            ChargerSettings chargerSettings;
            switch (chargeMethod)
            {
                case ChargeMethod.Permanent:
                    // 3 lampeblink + gul lampe + Buzzer to sekunder efter afbrydelse
                    chargerSettings = new ChargerSettings(
                        suppressChargerOffWarning: false,
                        suppressChargerOnWarning: false,
                        suppressChargerOffBuzzerWarning: false);
                    break;

                case ChargeMethod.Docking:
                    // Ingen advarsler ved afbrydelse, men 3 lampedblink + gul lampe + buzzer når strømmen kommer til
                    chargerSettings = new ChargerSettings(
                        suppressChargerOffWarning: true,
                        suppressChargerOnWarning: false,
                        suppressChargerOffBuzzerWarning: true);
                    break;
                
                case ChargeMethod.PermanentMuted:
                    // 3 lampeblink + gul lampe kun
                    chargerSettings = new ChargerSettings(
                        suppressChargerOffWarning: false,
                        suppressChargerOnWarning: false,
                        suppressChargerOffBuzzerWarning: true);
                    break;
                
                // Unknown and any unlisted value return before any module is touched, so the
                // existing charger settings remain unchanged.
                case ChargeMethod.Unknown:
                default:
                    return;
            }
            
            // Reached only after a known method has assigned chargerSettings. The same instance is
            // then written to all modules.
            var scModules = Product.GetScModules();
            foreach (var scModule in scModules)
            {
                scModule.SetChargerSettings(chargerSettings);
            }
        }

        /// <summary>
        /// Each module resets itself. The resulting values depend on the module's own
        /// DefaultSettings, not on anything held here.
        /// </summary>
        public void DefaultSettings()
        {
            var scModules = Product.GetScModules();

            foreach (var scModule in scModules)
            {
                scModule.DefaultSettings();
            }
        }
    }
}
