/*
 * Reads a hoist's settings from a product's SC settings feature and its first SC gen module into
 * one flat Setting, and writes such a Setting back to the device the same way.
 * GetHoistWithSettings starts from a clone of the supplied defaults, overwrites it with device
 * values, and stores the result as a property-name dictionary under the simple controller address.
 * SetSettings works the other way: it merges that dictionary, then optional extra values, over a
 * fresh clone of the defaults, checks the dual motor flag against the device, and pushes each
 * group of values to the device. Both directions walk the cached Setting property list, so
 * dictionary keys are Setting property names. ClearAllCounters separately writes zero to every
 * service and lift counter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.ScPlatform;

namespace Valtabex.Core.Utils
{
    public class ScSettingHandler
    {      
        /// <summary>
        /// Read once and shared by the dictionary export and the merge, so both walk the same list
        /// of Setting properties, and the export's keys are the names the merge looks for.
        /// </summary>
        static PropertyInfo[] SettingProperties = typeof(Setting).GetProperties();
        
        public Hoist GetHoistWithSettings(Product product, Setting defaultSetting)
        {            
            Hoist hoist = new Hoist
            {
                productType = product.Type,
                settings = new List<AddressSetting>()
            };            

            DestinationAddress scAddress = DestinationAddress.SimpleController;            
            // Cloned so the caller's defaults stay unchanged; any property not overwritten below
            // keeps its default value in the result.
            Setting currentSetting = (Setting)defaultSetting.Clone();
            ISettingsSc settingsSc = product.GetFeature<ISettingsSc>();
            LiftTurboSettings liftTurboSetting = settingsSc.GetLiftTurboSettings();
            currentSetting.TurboEnabled = liftTurboSetting.Enabled;
            // Each nullable device value is cast only when present; a missing device value writes
            // null over the default instead of keeping it.
            currentSetting.TurboStartLimitWatt =  liftTurboSetting.StartLimitWatt != null ? (long)liftTurboSetting.StartLimitWatt : null;
            currentSetting.TurboStopLimitWatt =  liftTurboSetting.StopLimitWatt != null ? (long)liftTurboSetting.StopLimitWatt : null;
            currentSetting.TurboSpeedMmPerS =  liftTurboSetting.SpeedMillimetersPerSecond != null ? (int)liftTurboSetting.SpeedMillimetersPerSecond : null;
            currentSetting.TurboToggleDelayMs =  liftTurboSetting.ToggleDelayMs != null ? (int)liftTurboSetting.ToggleDelayMs : null;
            BatterySettings batterySettings = settingsSc.GetBatterySettings();
            currentSetting.BatteryLevelCharged = batterySettings.LevelCharged != null ? (int?)batterySettings.LevelCharged : null;  
            currentSetting.BatteryLevelLow = batterySettings.LevelLow != null ? (int?)batterySettings.LevelLow : null;  
            currentSetting.BatteryLevelCriticalUnloaded = batterySettings.LevelCriticalUnloaded != null ? (int?)batterySettings.LevelCriticalUnloaded : null;
            currentSetting.BatteryLevelCriticalLoaded = batterySettings.LevelCriticalLoaded != null ? (int?)batterySettings.LevelCriticalLoaded : null;
            currentSetting.BatteryLevelHypercritical = batterySettings.LevelHypercritical != null ? (int?)batterySettings.LevelHypercritical : null;
            currentSetting.BatteryResistanceMilliohm = batterySettings.ResistanceMilliohm != null ? (int?)batterySettings.ResistanceMilliohm : null;
            currentSetting.BatterySurgeTimeMs = batterySettings.SurgeTimeMilliseconds != null ? (int?)batterySettings.SurgeTimeMilliseconds : null;
            currentSetting.BatteryDeadTimeMs = batterySettings.DeadTimeMilliseconds != null ? (int?)batterySettings.DeadTimeMilliseconds : null;
            currentSetting.BatteryLevelLowTrainer = batterySettings.LevelLowTrainer != null ? (int?)batterySettings.LevelLowTrainer : null;

            HoistSettings hoistSettings = settingsSc.GetHoistSettings();
            currentSetting.HoistSwlKg = hoistSettings.SwlKg != null ? (int)hoistSettings.SwlKg : null;
            // Overwrites the product type taken from product.Type above with the type the device
            // reports.
            hoist.productType = (ProductType)hoistSettings.Type;
            currentSetting.HoistStandbyTimeS = hoistSettings.StandbyTimeS != null ? (int)hoistSettings.StandbyTimeS : null; 
            currentSetting.HoistTwinEnabled = hoistSettings.Twin;
            currentSetting.HoistDualMotor = hoistSettings.DualMotor;
            currentSetting.LiftNormalSpeedMmPerS = (int)settingsSc.GetLiftSpeedMillimetersPerSecond();
            currentSetting.NotificationBuzzerLevel = (byte)settingsSc.GetBuzzerLevel();
            ProductInfo productInfo = settingsSc.GetHoistProductInfo();
            currentSetting.SerialNumber = (long)productInfo.HoistSerialNumber;            
            // The product number is kept on the Hoist rather than in the Setting, and SetSettings
            // takes it back from there.
            hoist.productNumber = (uint)productInfo.HoistProductNumber;
            MotorCalibration motorCalibration = settingsSc.GetMotorCalibration();
            currentSetting.LiftMotorGainMwPerKg = motorCalibration.GainMilliwattPerKg != null ? (int?)motorCalibration.GainMilliwattPerKg : null;
            currentSetting.LiftMotorPowerOffsetWatt = motorCalibration.OffsetWatt != null ? (int?)motorCalibration.OffsetWatt : null;
            currentSetting.LiftMotorOverloadLimitWatt = motorCalibration.OverloadLimitWatt != null ? (long?)motorCalibration.OverloadLimitWatt : null;
            // Charger warning flags come from the first SC gen module rather than from the
            // settings feature.
            ChargerSettings chargerSettings = product.GetScModules().First<ScGenModule>().GetChargerSettings();
            currentSetting.SuppressWarningChargerOffBuzzer = chargerSettings.SuppressChargerOffBuzzerWarning;
            currentSetting.SuppressWarningChargerOff = chargerSettings.SuppressChargerOffWarning;                        
            currentSetting.SuppressWarningChargerOn = chargerSettings.SuppressChargerOnWarning;

            // Only one address entry is produced, and SetSettings reads back just the first entry.
            hoist.settings.Add(new AddressSetting {address = (int)scAddress, setting = GetSettingAsDictionary(currentSetting)});
            
            return hoist;            
        }
        /// <param name="reducedSpeedSettings">Optional settings merged over the hoist settings before they are written</param>
        public void SetSettings(Product product, Hoist hoist, Setting defaultSetting, Dictionary<string, object> reducedSpeedSettings = null)
        {            
            ProductType productType = hoist.productType;
            Setting baseSetting = (Setting)defaultSetting.Clone();
            // Only the first address entry is applied; later entries are ignored, and an empty
            // list makes First throw.
            AddressSetting addressSetting = hoist.settings.First();
            // Values present in the hoist dictionary replace the defaults and absent keys keep the
            // default; keys that are not Setting property names are never read, because the merge
            // walks properties rather than dictionary keys.
            MergeDictionaryIntoSetting(baseSetting, addressSetting.setting);
            
            if (reducedSpeedSettings != null)
            {
                // Merged second, so a key present in both dictionaries ends up with the reduced
                // speed value.
                MergeDictionaryIntoSetting(baseSetting, reducedSpeedSettings);
            }
            
            HoistSettings hoistSettings = new HoistSettings(
                (ushort?)baseSetting.HoistSwlKg, 
                baseSetting.HoistDualMotor, 
                productType,
                (ushort?)baseSetting.HoistStandbyTimeS,
                baseSetting.HoistTwinEnabled);
            
            // The device's current flag is compared with the merged one before any write, so a
            // mismatch throws with nothing changed on the device; two nulls count as a match.
            bool? currentDualMotor = product.GetFeature<ISettingsSc>().GetHoistSettings().DualMotor;
            bool? dualmotorset = baseSetting.HoistDualMotor;
            if(currentDualMotor != dualmotorset)
            {
                throw new Exception("Dual motor setting cannot be changed Must match HW.");
            }
            
            product.GetFeature<ISettingsSc>().SetHoistSettings(hoistSettings);
            // Stamps the device clock with the current UTC time on every settings write.
            product.GetFeature<ISettingsSc>().SetHoistDateTime(System.DateTime.UtcNow);  
            // From here each .Value needs the merged property to be non-null; groups are written
            // one at a time, so an exception in a later group leaves the earlier groups already
            // written.
            LiftTurboSettings liftTurboSettings = new LiftTurboSettings(
                baseSetting.TurboEnabled.Value, 
                (uint)baseSetting.TurboStartLimitWatt.Value, 
                (uint)baseSetting.TurboStopLimitWatt.Value, 
                (ushort)baseSetting.TurboSpeedMmPerS.Value, 
                (ushort)baseSetting.TurboToggleDelayMs.Value, 
                null);
            product.GetFeature<ISettingsSc>().SetLiftTurboSettings(liftTurboSettings);  
            BatterySettings batterySettings = new BatterySettings(
                (ushort)baseSetting.BatteryLevelCharged.Value, 
                (ushort)baseSetting.BatteryLevelLow.Value, 
                (ushort)baseSetting.BatteryLevelCriticalUnloaded.Value, 
                (ushort)baseSetting.BatteryLevelCriticalLoaded.Value, 
                (ushort)baseSetting.BatteryLevelHypercritical.Value, 
                (ushort)baseSetting.BatteryResistanceMilliohm.Value, 
                (ushort)baseSetting.BatterySurgeTimeMs.Value, 
                (ushort)baseSetting.BatteryDeadTimeMs.Value, 
                (ushort)baseSetting.BatteryLevelLowTrainer.Value); 
            product.GetFeature<ISettingsSc>().SetBatterySettings(batterySettings);  
            product.GetFeature<ISettingsSc>().SetLiftSpeedMillimetersPerSecond((ushort)baseSetting.LiftNormalSpeedMmPerS.Value);
            product.GetFeature<ISettingsSc>().SetBuzzerLevel((BuzzerLevel)baseSetting.NotificationBuzzerLevel.Value);
            // The serial number comes from the merged settings, the product number from the Hoist
            // object.
            ProductInfo productInfo = new ProductInfo(
                (ulong)baseSetting.SerialNumber.Value, 
                hoist.productNumber, 
                null);
            product.GetFeature<ISettingsSc>().SetHoistProductInfo(productInfo);  
            MotorCalibration motorCalibration = new MotorCalibration(
                (ushort)baseSetting.LiftMotorGainMwPerKg.Value, 
                (ushort)baseSetting.LiftMotorPowerOffsetWatt.Value, 
                (uint)((ushort)baseSetting.LiftMotorOverloadLimitWatt.Value));
            product.GetFeature<ISettingsSc>().SetMotorCalibration(motorCalibration);
            ScGenModule scGenModule = product.GetScModules().First<ScGenModule>();
            ChargerSettings chargerSettings = new ChargerSettings(
                baseSetting.SuppressWarningChargerOff.Value, 
                baseSetting.SuppressWarningChargerOn.Value, 
                baseSetting.SuppressWarningChargerOffBuzzer.Value,
                null);
            scGenModule.SetChargerSettings(chargerSettings);
        }
        
        /// <summary>
        /// Sets all settings including reduced speed settings
        /// This is a convenience wrapper around SetSettings
        /// </summary>
        public void SetAllSettings(Product product, Hoist hoist, Setting defaultSetting, Dictionary<string, object> reducedSpeedSettings = null)
        {
            // Forwards its arguments unchanged, so calling this is the same as calling
            // SetSettings.
            SetSettings(product, hoist, defaultSetting, reducedSpeedSettings);
        }

        /// <summary>
        /// Adds one entry per cached Setting property, keyed by property name and holding the
        /// current boxed value, null values included.
        /// </summary>
        private Dictionary<string, object> GetSettingAsDictionary(Setting setting)
        {
            Dictionary<string, object> settingDict = new Dictionary<string, object>();
            foreach (var property in SettingProperties)
            {
                object value = setting.GetType().GetProperty(property.Name).GetValue(setting, null);
                settingDict.Add(property.Name, value);
            }
            return settingDict;
        }
        
        /// <summary>
        /// For each Setting property whose name is a key in newSetting, parses the new value's
        /// string form into the type of the property's current value. The type comes from the
        /// current value, not the declared type, so a property whose current value is null matches
        /// no case and reaches the default branch. Any failure, including a null or unparsable
        /// value for a numeric property, is rethrown wrapped as a settings file parse error.
        /// </summary>
        public void MergeDictionaryIntoSetting(Setting baseSetting, Dictionary<string, object> newSetting)
        {           
            foreach (var property in SettingProperties)
            {
                if (newSetting.ContainsKey(property.Name))
                {

                    try {
                        object newValue = newSetting[property.Name];
                        object oldValue = baseSetting.GetType().GetProperty(property.Name).GetValue(baseSetting);
                        switch(oldValue)
                        {
                            // Example: a new value of "350" for an int property becomes 350; a
                            // null new value becomes "" and int.Parse throws.
                            case int   i: baseSetting.GetType().GetProperty(property.Name).SetValue(baseSetting, int.Parse(newValue?.ToString() ?? "")); break;
                            case long   l: baseSetting.GetType().GetProperty(property.Name).SetValue(baseSetting, long.Parse(newValue?.ToString() ?? "")); break;
                            case byte   l: baseSetting.GetType().GetProperty(property.Name).SetValue(baseSetting, byte.Parse(newValue?.ToString() ?? "")); break;
                            // Unlike the numeric cases, an unparsable boolean is skipped and the
                            // property keeps its old value.
                            case bool  b: if (!bool.TryParse(newValue?.ToString() ?? "", out b)) break; baseSetting.GetType().GetProperty(property.Name).SetValue(baseSetting, b); break;
                            // A null new value throws here from ToString and is wrapped like the
                            // other failures.
                            case string s: baseSetting.GetType().GetProperty(property.Name).SetValue(baseSetting, newValue.ToString()); break;
                            default: throw new NotSupportedException("Unsupported setting type");
                        }
                    }catch (Exception e)
                    {
                        throw new Exception("Not possible to parse settings file", e);
                    }
                }
            }
        }
        
        public void ClearAllCounters(Product product) {
            // Builds maps that set every enum member to zero, then writes them to the module.
            ScGenModule scGenModule = product.GetScModules().First<ScGenModule>();
            Dictionary<ServiceCounters, uint> counters = new Dictionary<ServiceCounters, uint>();
            foreach(ServiceCounters counterType in Enum.GetValues(typeof(ServiceCounters))) 
            {
                counters.Add(counterType, 0);
            }

            Dictionary<LiftCounters, uint> liftCounters = new Dictionary<LiftCounters, uint>();
            foreach(LiftCounters liftCounterType in Enum.GetValues(typeof(LiftCounters))) 
            {
                liftCounters.Add(liftCounterType, 0);
            }

            // The same lift counter dictionary instance is passed to all seven lift setters below.
            scGenModule.SetServiceCounters(counters);
            scGenModule.SetTotalLifts(liftCounters);
            scGenModule.SetNormalizedLifts(liftCounters);
            scGenModule.SetHeavyLifts(liftCounters);
            scGenModule.SetOverloadLifts(liftCounters);
            scGenModule.SetEmergencyLowerCounters(liftCounters);
            scGenModule.SetEmergencyStopCounters(liftCounters);
            scGenModule.SetTotalLiftTime(liftCounters);

        }
    }
}
