/*
 * Loads one product's settings, either a Gen3 settings file or an MPC hoist definition, and
 * answers product questions from whichever one is loaded. Both loaders first clear all product
 * state with ResetProduct. LoadSettingFile chooses the format by product number, and for MPC it
 * builds a per-address Setting table whose Mpc_Leader entry feeds the getters. Each getter checks
 * Gen3 first, then MPC, and returns -1 or ProductType.NA when neither is loaded. SetReducedSpeed
 * either rewrites the Gen3 file or fills MpcReducedSpeedSettings from the leader settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Core.Model;
using Valtabex.SettingsManager.FileModel;
using System.Windows;
using Valtabex.Core.Utils;
using Workbench.Core.Communication;
using SettingsFileHandlerClass = Workbench.Core.SettingsFileHandler;
using Valtabex.SettingsManager;
using ProductDetailsManager = Valtabex.SettingsManager.SettingsManager.ProductDetailsManager;

namespace Workbench.Core
{
    class SettingsFileHandler
    {
        internal uint ProductNumber { get; private set; }
        internal ulong SerialNumber { get; private set; }
        internal bool ReducedSpeedSelected { get; set; }

        internal SettingsFileModel Gen3SettingFile { get; private set; }
        internal Hoist MpcSettingFile { get; private set; }
        /// <summary>The reduced-speed settings merged over the MPC settings when they are written (SetReducedSpeed).</summary>
        internal Dictionary<string, object> MpcReducedSpeedSettings { get; private set; }
        /// <summary>
        /// One fully merged Setting per MPC address. It is filled only by LoadSettingFile's MPC
        /// branch and cleared by ResetProduct.
        /// </summary>
        private Dictionary<DestinationAddress, Setting> _settings;

        private SettingsFileManager _settingsFileManager;
        private MpcSettingsFileManager _mpcSettingsFileManager;

        private const string SERIAL_NUMBER = "SerialNumber";

        internal SettingsFileHandler()
        {
        }

        internal void LoadSettingFileFromFile(string filePath)
        {
            // Clears the previous product so a failed load cannot leave old data mixed in.
            ResetProduct();

            // Try MPC first since that is most used
            MpcSettingFile = GetMpcSettingsFileManager().ReadSettingsFile(filePath);
            // A null result from the MPC reader is taken to mean the file is not MPC, and it is
            // then read as Gen3.
            if (MpcSettingFile == null)
            {
                Gen3SettingFile = GetSettingsFileManager().ReadSettingsFile(filePath);
            }
        }

        internal void LoadSettingFile(string productNumber, string serialNumber = "0")
        {
            ResetProduct();

            // Validate product number
            if (!uint.TryParse(productNumber, out uint productNumberValue))
            {
                return;
            }

            // Since the value is unsigned, this rejects only a product number of 0.
            if (productNumberValue <= 0)
            {
                return;
            }

            ProductNumber = productNumberValue;

            if (!ulong.TryParse(serialNumber, out ulong serialNumberValue))
            {
                // An unparsable serial number leaves ProductNumber set, but no settings file is
                // loaded.
                return;
            }

            SerialNumber = serialNumberValue;

            try
            {
                // Product numbers below 563000 go to the Gen3 files; all others are loaded as MPC
                // hoists.
                if (ProductNumber < 563000)
                {
                    if (GetSettingsFileManager().SettingsFileExists(productNumber))
                    {
                        Gen3SettingFile = GetSettingsFileManager().GetSettingsFile(productNumber);
                    }
                }
                else
                {
                    MpcSettingFile = GetMpcSettingsFileManager().GetHoist(ProductNumber);

                    _settings = new Dictionary<DestinationAddress, Setting>();

                    // Relies on GetMpcSettingsFileManager on the line above having created
                    // _mpcSettingsFileManager.
                    Setting defaultSetting = (Setting)_mpcSettingsFileManager.GetDefaultSetting().Clone();

                    var mpcSettingHandler = new MpcSettingHandler();

                    // Writes the serial number into the raw address settings before they are
                    // merged, so every address's Setting carries it.
                    AddSerialNumberToAddressSetting(MpcSettingFile.settings, SerialNumber);

                    foreach (var item in MpcSettingFile.settings)
                    {
                        // The same defaultSetting instance is merged for each address and cloned
                        // afterwards, so each dictionary entry is a separate copy.
                        mpcSettingHandler.MergeDictionaryIntoSetting(defaultSetting, item.setting);

                        // A repeated address makes Add throw, which the catch below turns into a
                        // full reset.
                        _settings.Add((DestinationAddress)(byte)item.address, (Setting)defaultSetting.Clone());
                    }
                }
            }
            catch (Exception e)
            {
                GMLog.Error(($"Not possible to load file. Product number: '{ProductNumber}', serial number '{SerialNumber}'"), e);
                // Discards partial state, including ProductNumber and SerialNumber, after any load
                // failure.
                ResetProduct();
            }
        }

        internal void ResetProduct()
        {
            Gen3SettingFile = null;
            MpcSettingFile = null;
            MpcReducedSpeedSettings = null;
            _settings = null;
            ProductNumber = 0;
            SerialNumber = 0;
            ReducedSpeedSelected = false;
        }

        internal void ResetSettingManagers()
        {
            // The managers are recreated lazily on their next use.
            _settingsFileManager = null;
            _mpcSettingsFileManager = null;
        }

        internal bool SettingFileExists()
        {
            return (Gen3SettingFile != null) || (MpcSettingFile != null);
        }

        void ThrowException()
        { }

        internal ProductType GetProductType()
        {
            if (Gen3SettingFile != null)
            {
                // Takes Item3 of the first Gen3 entries whose Item2 is 52 and 54, and passes them
                // to CoreManager for the type lookup.
                int hw = Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 52).Item3;
                int sizetype = Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 54).Item3;
                return Workbench.Core.Communication.CoreManager.Instance.GetProductType(hw, sizetype);
            }
            else if (MpcSettingFile != null)
            {
                return MpcSettingFile.productType;
            }
            else
            {
                return ProductType.NA;
            }
        }

        internal int GetSwl()
        {
            if (Gen3SettingFile != null)
            {
                return Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 53).Item3;
            }
            else if (MpcSettingFile != null)
            {
                // Assumes an Mpc_Leader entry exists in _settings; a missing key throws
                // KeyNotFoundException.
                return _settings[DestinationAddress.Mpc_Leader].HoistSwlKg.Value;
            }
            else
            {
                return -1;
            }
        }

        internal int GetMsParams()
        {
            if (Gen3SettingFile != null)
            {
                return Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 54).Item3;
            }
            else if (MpcSettingFile != null)
            {
                // Concatenates three digits: a twin hoist with dual motors and 1 horizontal motor
                // gives twin 2, dual 2×2=4, motors 1, so "241" becomes 241.
                int twin = _settings[DestinationAddress.Mpc_Leader].HoistTwinEnabled.Value ? 2 : 1;
                int dual = _settings[DestinationAddress.Mpc_Leader].HoistDualMotor.Value ? 2 : 1;
                int motors = _settings[DestinationAddress.Mpc_Leader].HorizontalAmountOfMotors.Value;
                dual = dual * twin;
                return int.Parse(string.Format("{0}{1}{2}", twin, dual, motors));
            }
            else
            {
                return -1;
            }
        }

        internal int GetLiftTypeParams()
        {
            if (Gen3SettingFile != null)
            {
                return Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 55).Item3;
            }
            else if (MpcSettingFile != null)
            {
                return int.Parse(NomenclatureHelper.NomenclatureToLiftTypeParam(_settings[DestinationAddress.Mpc_Leader].Nomenclature));
            }
            else
            {
                return -1;
            }
        }

        internal int GetProductSpeed()
        {
            if (Gen3SettingFile != null)
            {
                // The value of entry 43 acts as an offset. If entry 43 holds 2, the speed is read
                // from entry 45.
                var speedActiveIndex = Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 43).Item2 + Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == 43).Item3;
                return Gen3SettingFile.SettingsList.FirstOrDefault(z => z.Item2 == speedActiveIndex).Item3;
            }
            else if (MpcSettingFile != null)
            {
                return _settings[DestinationAddress.Mpc_Leader].LiftNormalSpeedMmPerS.Value;
            }
            else
            {
                return -1;
            }
        }

        internal SettingsFileManager GetSettingsFileManager()
        {
            if (_settingsFileManager == null)
            {
                _settingsFileManager = new SettingsFileManager();
            }
            return _settingsFileManager;
        }
        internal MpcSettingsFileManager GetMpcSettingsFileManager()
        {
            if (_mpcSettingsFileManager == null)
            {
                _mpcSettingsFileManager = new MpcSettingsFileManager();
            }
            return _mpcSettingsFileManager;
        }

        internal string GetUIProductNumber()
        {
            string productNumber = string.Empty;

            if (MpcSettingFile != null)
            {
                productNumber = MpcSettingFile.productNumber.ToString();
            }
            else if (Gen3SettingFile.SerialNumber.Length == 24)
            {
                productNumber = Gen3SettingFile.SerialNumber.Substring(2, 6);
            }

            return productNumber;
        }

        internal string GetUISerialNumber()
        {
            string serialNumber = string.Empty;

            if (MpcSettingFile != null)
            {
                //settings is a list of settings for the different destinations. Serial number always added in the first setting.
                serialNumber = MpcSettingFile.settings.First().setting[SERIAL_NUMBER].ToString().PadLeft(10, '0');
            }
            else if (Gen3SettingFile.SerialNumber.Length == 24)
            {
                // Joins characters 8 to 10 and 19 to 23 into 8 digits, which the padding then
                // turns into 10 with two leading zeros.
                serialNumber = Gen3SettingFile.SerialNumber.Substring(8, 3) + Gen3SettingFile.SerialNumber.Substring(19, 5);
                serialNumber = serialNumber.PadLeft(10, '0');
            }

            return serialNumber;
        }

        /// <summary>
        /// Adds serial number to all address settings
        /// </summary>
        private void AddSerialNumberToAddressSetting(List<AddressSetting> addressSettings, ulong serialNumber)
        {
            // A serial of 0, which is LoadSettingFile's default, leaves the address settings
            // unchanged.
            if (serialNumber == 0)
            {
                return;
            }

            foreach (var addressSetting in addressSettings)
            {
                if (addressSetting.setting == null)
                {
                    addressSetting.setting = new Dictionary<string, object>();
                }

                if (!addressSetting.setting.ContainsKey(SERIAL_NUMBER))
                {
                    addressSetting.setting.Add(SERIAL_NUMBER, "");
                }

                // The number is stored as a string, whatever type the entry held before.
                addressSetting.setting[SERIAL_NUMBER] = serialNumber.ToString() ?? "";
            }
        }

        internal void SetReducedSpeed()
        {
            if (this.Gen3SettingFile != null)
            {
                Valtabex.SettingsManager.SettingsManager.Gen3ReducedSpeedHandler gen3ReducedSpeedHandler = new Valtabex.SettingsManager.SettingsManager.Gen3ReducedSpeedHandler();
                this.Gen3SettingFile = gen3ReducedSpeedHandler.SetReducedSpeed(this.Gen3SettingFile);
            }
            else if (this.MpcSettingFile != null && _settings != null)
            {
                // A product of mpc.dat: the lower of the normal lift speeds, 40 mm/s (no faster than the product's), with the
                // motor calibration and turbo limits that production (ProductDetailsManager) calculates for that speed.
                var mpc = Valtabex.Core.Enums.LiftGeneration.Mpc;
                var leader = _settings[DestinationAddress.Mpc_Leader];
                // Caps the normal lift speed at 40 mm/s without raising it: 60 becomes 40, while
                // 30 stays 30.
                int speed = Math.Min(leader.LiftNormalSpeedMmPerS.Value, 40);
                int straps = leader.HoistTwinEnabled.Value ? 2 : 1;
                // Straps are 2 for a twin hoist, and each strap has 2 motors when dual-motor is
                // set. A twin dual-motor hoist therefore gives 2 straps and 4 motors.
                int motors = straps * (leader.HoistDualMotor.Value ? 2 : 1);
                // Computed once because the offset setting and both turbo limits below all use it.
                int looseStrapWatt = ProductDetailsManager.GetLooseStrapWatt(MpcSettingFile.productType, mpc, straps, motors, speed);
                // Keys are the Setting property names, so the values can be merged by name over
                // the MPC settings.
                MpcReducedSpeedSettings = new Dictionary<string, object>
                {
                    { nameof(Setting.LiftNormalSpeedMmPerS), speed },
                    { nameof(Setting.LiftMotorGainMwPerKg), ProductDetailsManager.GetGainMwPerKg(speed, mpc) },
                    { nameof(Setting.LiftMotorPowerOffsetWatt), looseStrapWatt },
                    { nameof(Setting.LiftMotorOverloadLimitWatt), ProductDetailsManager.GetOverloadLimitWatt(MpcSettingFile.productType, mpc, leader.HoistSwlKg.Value, straps, motors, speed, leader.ProductionSg.Value) },
                    { nameof(Setting.TurboStartLimitWatt), ProductDetailsManager.GetTurboStartLimitWatt(mpc, straps, motors, speed, looseStrapWatt) },
                    { nameof(Setting.TurboStopLimitWatt), ProductDetailsManager.GetTurboStopLimitWatt(mpc, straps, motors, speed, looseStrapWatt) }
                };
            }
        }
    }
}
