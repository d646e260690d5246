/*
 * Builds a ProductDetails record for one lift from a LookupResult, and derives every lift setting
 * from that result's type, straps, motors, weight, feature names and hardware rows. CreateProduct
 * parses the identifiers, counts PCB boards to pick the generation, then builds one Setting for
 * the leader hoist and, for two straps, a clone for the follower. Gen3 lifts also get per-board
 * motor safety parameter lists and a SystemId flag set. The public watt helpers turn speed,
 * generation, straps and motors into gain, loose-strap offset, overload and turbo limits through
 * the enum tables below. CreateSettings reuses these same helpers.
 */
using System; 
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model;
using Valtabex.SettingsManager.Model.DigitalTwin;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using Valtabex.Message.Enums; 
using Valtabex.Core.Utils;
using ProductType = Valtabex.Message.Enums.ProductType;

namespace Valtabex.SettingsManager.SettingsManager
{
    /// <summary>
    /// Every member is static and no state is kept between calls, so each CreateProduct call works
    /// only on the LookupResult it is given and the ProductDetails it creates.
    /// </summary>
    public class ProductDetailsManager
    {
        /// <summary>
        /// Motor gain in milliwatts per kilogram, keyed by normal lift speed in mm/s. Gen3 and Mpc
        /// members share values, so C# treats each pair as aliases of one number.
        /// </summary>
        internal enum WattGain
        {
            Speed20Gen3 = 1060,
            Speed20Mpc = 1060,

            Speed40Gen3 = 1107,
            Speed40Mpc = 1107,

            Speed60Gen3 = 1145,
            Speed60Mpc = 1145
        }

        /// <summary>
        /// Power offset in watts for an unloaded strap. It becomes LiftMotorPowerOffsetWatt and is
        /// added on top of the overload and turbo watt limits.
        /// </summary>
        internal enum LooseStrapWatt
        {
            GhzGen3 = 12,
            GhzMpc = 15,

            Speed20Gen3 = 4,
            Speed20Mpc = 6,

            OneMotorPerStrapSpeed40Gen3 = 11,
            OneMotorPerStrapSpeed40Mpc = 15,

            OneMotorPerStrapSpeed60Gen3 = 20,
            OneMotorPerStrapSpeed60Mpc = 27,

            TwoMotorsPerStrapSpeed40Gen3 = 22,
            TwoMotorsPerStrapSpeed40Mpc = 22,

            TwoMotorsPerStrapSpeed60Gen3 = 42,
            TwoMotorsPerStrapSpeed60Mpc = 55,

            GL5GLS5 = 50
        }

        /// <summary>
        /// Watts added to the loose-strap offset to give the turbo start threshold, chosen by
        /// motors per strap and speed.
        /// </summary>
        internal enum WattStartTurboValue
        {
            OneMotorPerStrapSpeed40 = 30,
            OneMotorPerStrapSpeed60 = 35,

            TwoMotorsPerStrapSpeed40 = 40,
            TwoMotorsPerStrapSpeed60 = 45
        }

        /// <summary>
        /// Watts added to the loose-strap offset to give the turbo stop threshold. Each member is
        /// 40 W above its counterpart in WattStartTurboValue.
        /// </summary>
        internal enum WattStopTurboValue
        {
            OneMotorPerStrapSpeed40 = 70,
            OneMotorPerStrapSpeed60 = 75,

            TwoMotorsPerStrapSpeed40 = 80,
            TwoMotorsPerStrapSpeed60 = 85
        }

        /// <summary>
        /// Values compared for exact equality against LookupResult.specialFeature. Because it is a
        /// single string, at most one of the Production region flags can be true.
        /// </summary>
        const string FEATURE_BR = "BR";
        const string FEATURE_NL = "NL";
        const string FEATURE_CN = "CN";
        const string FEATURE_RUS = "RUS";
        const string FEATURE_SG = "SG";
        const string FEATURE_CAN = "CAN";

        /// <summary>
        /// Step order matters: generation must be set before CreateSettings, because the gain and
        /// watt tables read pd.Generation. The serial number must also be shortened before
        /// CreateSettings, because SetHoistSettings parses m3Product.serialNumber again.
        /// </summary>
        public static ProductDetails CreateProduct(LookupResult m3Product)
        {
            ProductDetails product = new ProductDetails();

            product.ProductType = ConvertM3LiftTypeToProductType(m3Product.liftType);
            // Int32.Parse throws on a non-numeric product number, so a bad lookup aborts the whole
            // creation.
            product.ProductNumber = Int32.Parse(m3Product.productNumber);
            product.Ean = m3Product.ean;
            product.Created = DateTime.Now;
            product.Description = m3Product.name;
            product.ManufactureDate = m3Product.manufactureDate;

            // A 24-character serial is cut down to 8 digits: characters 8 to 10 plus characters 19
            // to 23. For example, a serial whose characters 8 to 10 are "123" and whose last five
            // are "45678" becomes "12345678". The shortened string is written back into m3Product,
            // so later readers see it too.
            if (m3Product.serialNumber.Length == 24)
            {
                m3Product.serialNumber = m3Product.serialNumber.Substring(8, 3) + m3Product.serialNumber.Substring(19, 5);
            }
            product.SerialNumber = Int64.Parse(m3Product.serialNumber);

            var productFeatures = GenerateLegacyProductFeatures(m3Product);

            // Boards missing from the hardware list get no key, so ContainsKey below means at
            // least one unit was listed.
            product.PcbBoards = GetPCBAs(m3Product);

            // Mpc is the result unless a MotorSafety board is present, so the MdAdvanced branch
            // only restates the default.
            product.Generation = LiftGeneration.Mpc; 

            // Find generation
            if (product.PcbBoards.ContainsKey(PcbBoard.MotorSafety))
            {
                product.Generation = LiftGeneration.Gen3;
            }
            else if (product.PcbBoards.ContainsKey(PcbBoard.MdAdvanced))
            {
                product.Generation = LiftGeneration.Mpc; 
            }
            // Settings must exist before the Gen3 block, which reads the installation motor type
            // and NL flag from the first Settings entry.
            product.Settings = CreateSettings(product, productFeatures, m3Product);

            // GHZ gets package position 360; every other type gets 500.
            product.PackagePosition = (short)(product.ProductType == ProductType.GHZ ? 360 : 500);
            product.HoistHeight = GetHoistHeight(product.ProductType);
            product.Features = m3Product.features;

            if (product.Generation == LiftGeneration.Gen3)
            {
                // InstallationMotorType is stored as an int in the setting and is cast back to
                // InstallationMotor for the parameter lookup.
                var installationMotorEnabled = product.Settings.First().Value.InstallationMotorType.Value;
                var isNL = product.Settings.First().Value.ProductionNl.Value;
                SetGen3Parameters(product, productFeatures, (InstallationMotor)installationMotorEnabled, isNL);
                // First throws if Master_MS1 has no parameter with index 43. For example, a stored
                // value of 2 gives Gen3SpeedIndex 45.
                product.Gen3SpeedIndex = (ushort)(43 + product.Parameters[DestinationAddress.Master_MS1].Where(x=>x.ParameterIndex == 43).First().ParameterValue); // Speed Index start at 43
                product.SystemId = GetSystemId(product);
                // Uppercase hexadecimal text of the SystemId flag value, e.g. a value of 26
                // becomes "1A".
                product.SystemIdAsString = product.SystemId.ToString("X"); 
                return product;
            }

            return product;
        }

        /// <summary>
        /// Only the GH1, GH3 and GHZ families listed here have a height. GL5, GLS5 and any other
        /// type throw, and because CreateProduct calls this unconditionally, such lifts cannot be
        /// created.
        /// </summary>
        public static short GetHoistHeight(ProductType productType)
        {
            switch (productType)
            {
                case ProductType.GH1:
                case ProductType.GH3Twin:
                case ProductType.GH3:
                case ProductType.GH3Plus:
                case ProductType.GH1Plus:
                    return 187;
                case ProductType.GH1Q:
                case ProductType.GH1PlusQ:
                    return 195;
                case ProductType.GH1F:
                case ProductType.GH1PlusF:
                    return 333;
                case ProductType.GHZ:
                    return 245;
                default:
                    throw new Exception(String.Format("Not supported product type ({0})", productType));
            }
        }

        /// <summary>
        /// Must run after SetHoistSettings. The watt limits read LiftNormalSpeedMmPerS, which that
        /// method fills in.
        /// </summary>
        private static void SetTurboSettings(Setting setting, ProductDetails pd, LookupResult m3)
        {
            var exclTurbo = m3.HasFeature("Exclude turbo");
            var slow = m3.HasFeature("Slow");

            // A twin lift doubles the gram thresholds: 10000/14000 against 5000/7000.
            setting.TurboStartLimitGram = pd.IsTwin() ? 10000 : 5000;
            setting.TurboStopLimitGram = pd.IsTwin() ? 14000 : 7000;

            // Slow overrides both Exclude turbo and the per-type speeds. With a normal speed of
            // 20, the start and stop watt helpers later return 0.
            if (slow)
            {
                setting.TurboEnabled = false;
                setting.TurboSpeedMmPerS = 20;
            }
            else
            {
                setting.TurboEnabled = !exclTurbo;

                switch (pd.ProductType)
                {
                    case ProductType.GH3:
                    case ProductType.GH3Plus:
                    case ProductType.GH3Twin:
                        setting.TurboSpeedMmPerS = 100;
                        break;
                    // GHZ always has turbo disabled, whatever the Exclude turbo feature says.
                    case ProductType.GHZ:
                        setting.TurboSpeedMmPerS = 40;
                        setting.TurboEnabled = false;
                        break;
                    default:
                        setting.TurboSpeedMmPerS = 80;
                        break;
                }
            }

            // The loose-strap offset is worked out once and passed to both limit helpers, so start
            // and stop are based on the same offset.
            var looseStrapWatt = GetLooseStrapWatt(pd.ProductType, pd.Generation, m3.straps, m3.motors, setting.LiftNormalSpeedMmPerS.Value);
            setting.TurboStartLimitWatt = GetTurboStartLimitWatt(pd.Generation, m3.straps, m3.motors, setting.LiftNormalSpeedMmPerS.Value, looseStrapWatt);
            setting.TurboStopLimitWatt = GetTurboStopLimitWatt(pd.Generation, m3.straps, m3.motors, setting.LiftNormalSpeedMmPerS.Value, looseStrapWatt);
            setting.TurboToggleDelayMs = 5000;
        }

        /// <summary>
        /// Fills the hoist fields that later steps depend on, mainly LiftNormalSpeedMmPerS, which
        /// the turbo, gain and overload steps read.
        /// </summary>
        private static void SetHoistSettings(Setting setting, ProductDetails pd, LookupResult m3)
        {
            setting.HoistSwlKg = m3.weight;

            // Dual motor means two motors per strap: 1 strap with 2 motors, or 2 straps with 4
            // motors. Any strap count other than 1 or 2 throws.
            switch (m3.straps)
            {
                case 1:
                    setting.HoistDualMotor = (m3.motors == 2);
                    break;
                case 2:
                    setting.HoistDualMotor = (m3.motors == 4);
                    break;
                default:
                    throw new Exception(String.Format("Invalid amount of straps {0}", m3.straps));
            }

            // 8 minutes expressed in seconds (480).
            setting.HoistStandbyTimeS = 8 * 60;
            setting.HoistTwinEnabled = (m3.straps == 2);
            setting.HoistId = "";
            setting.NotificationBuzzerLevel = 2;
            // At this point the serial may already be the shortened 8-digit form written back by
            // CreateProduct.
            setting.SerialNumber = Int64.Parse(m3.serialNumber);

            // Slow forces 20 mm/s. Otherwise only GH3Plus and GH3Twin run at 60, and every other
            // type, plain GH3 included, runs at 40.
            if (m3.HasFeature("Slow"))
            {
                setting.LiftNormalSpeedMmPerS = 20;
            }
            else
            {
                switch (pd.ProductType)
                {
                    case ProductType.GH3Plus:
                    case ProductType.GH3Twin:
                        setting.LiftNormalSpeedMmPerS = 60;
                        break;
                    default:
                        setting.LiftNormalSpeedMmPerS = 40;
                        break;
                }
            }
        }

        /// <summary>
        /// Resolves exactly one hand control from the hardware rows whose description starts with
        /// Handcontrol. The row's item number is parsed as a HandControl enum value.
        /// </summary>
        private static void SetHandControl(Setting setting, ProductDetails pd, LookupResult m3)
        {
            var handCtrl = m3.hardware.Where(x => x.description.StartsWith("Handcontrol"));
            // When several hand controls are listed, item 550811 is dropped so a real control
            // wins. If two real ones remain, the count check below still fails and throws.
            if (handCtrl.Count() > 1)
            {
                // Multiple handcontrols!, exclude no hc (550811)
                handCtrl = handCtrl.Where(x => x.item != "550811");
            }

            if (handCtrl.Count()==1)
            {
                // Enum.Parse accepts a numeric item string and yields the enum member with that
                // numeric value.
                var hc = (HandControl)Enum.Parse(typeof(HandControl), handCtrl.First().item);
                setting.HandControlType = (int)hc;
            }
            else if (m3.hardware.Count == 0)
            {
                // Default to No handcontrol
                setting.HandControlType = (int)HandControl.NoHandControl;
            }
            else
            {
                throw new Exception("Handcontrol not found in data!");
            }
        }

        /// <summary>
        /// The watt thresholds are set for every lift, but the installation motor is enabled and
        /// typed only when IsGH1F is true.
        /// </summary>
        private static void SetInstallationMotorSettings(Setting setting, ProductDetails pd, LookupResult m3)
        {
            setting.InstallationMotorMaxLoadToInstallWatt = 70;
            setting.InstallationMotorOverloadedWatt = 50;
            setting.InstallationMotorBlockedWatt = 70;
            setting.InstallationMotorDirectionDiffWatt = 10;

            setting.InstallationMotorEnabled = pd.IsGH1F(); 
            setting.InstallationMotorType = (int)InstallationMotor.Undefined;

            if (setting.InstallationMotorEnabled.Value)
            {
                // The top assembly row's item number identifies the installation motor. Zero rows
                // or several rows both throw.
                var topAssemblies = m3.hardware.Where(x => x.description.StartsWith("GH1 F, Top assembly"));
 
                if (topAssemblies.Count() == 1)
                {
                    var installationMotor = (InstallationMotor)Enum.Parse(typeof(InstallationMotor), topAssemblies.First().item);
                    setting.InstallationMotorType = (int)installationMotor;
                }
                else
                {
                    throw new Exception(String.Format("We expect exactly one top assembly. Found: {0}",topAssemblies.Count()));
                }
            }
        }

        /// <summary>
        /// Maps each PcbBoard to the total quantity of hardware rows whose item equals that board's
        /// item number as text. Boards with a total of 0 are left out.
        /// </summary>
        private static Dictionary<PcbBoard, int> GetPCBAs(LookupResult m3)
        {
            var pcbAmounts = new Dictionary<PcbBoard, int>();

            foreach (var board in Enum.GetValues(typeof(PcbBoard)))
            {
                var itemNumber = ((PcbBoard)board).GetItemNumber();

                var amount = CountEntries(m3.hardware.Where(x => x.item.Equals(itemNumber.ToString())));
                if (amount > 0)
                {
                    pcbAmounts.Add((PcbBoard)board, amount);
                }
            }

            return pcbAmounts;
        }

        /// <summary>
        /// Sums qty instead of counting rows. Two rows with qty 1 and 2 give 3.
        /// </summary>
        private static int CountEntries(IEnumerable<Hardware> list)
        {
            int count = 0;

            foreach(var h in list)
            {
                count += (int)h.qty;
            }

            return count;
        }

        /// <summary>
        /// Feature flags whose bit string becomes the Nomenclature code; see
        /// SetNomenclatureAndProductionSettings.
        /// </summary>
        private static ProductFeatures GenerateLegacyProductFeatures(LookupResult m3)
        {
            var pf = new ProductFeatures()
            {
                ChargingHandControl = m3.HasFeature("Charging in handcontrol"),
                UL = m3.HasFeature("UL"),
                Trainer = m3.HasFeature("Trainer"),
                ExclTurbo = m3.HasFeature("Exclude turbo"),
                Coating = m3.HasFeature("Coating"),
                ScaleClass3 = m3.HasFeature("Scale Class III"),
                WiFi = m3.HasFeature("WiFi"),
                Scale = m3.HasFeature("Scale"),
                CLM = m3.HasFeature("CLM"),
                Service = m3.HasFeature("Service"),
                Infrared = m3.HasFeature("IR")
            };

            return pf;
        }

        private static void SetNomenclatureAndProductionSettings(Setting setting, ProductFeatures pf, LookupResult m3)
        {
            var nomenclatureBits = pf.GetBinaryString();

            // Converts the feature bit string from base 2 to base 36, giving a shorter text code
            // for the same bits.
            var ns = BaseConverter.ToBase(nomenclatureBits, 2, 36);

            Trace.WriteLine("Nomenclature: " + ns);

            setting.Nomenclature = ns;
            setting.ProductionUl = m3.HasFeature("UL");
            setting.ProductionCoated = m3.HasFeature("Coating");

            // Both Inmetro and Hipot depend on the same BR special feature.
            setting.ProductionInmetro = m3.specialFeature == FEATURE_BR;
            setting.ProductionHipot = m3.specialFeature == FEATURE_BR;
            setting.Production25mmTrolley = m3.HasFeature("25 mm trolley");
            setting.ProductionSlow = m3.HasFeature("Slow");
            setting.ProductionNl = m3.specialFeature == FEATURE_NL;
            setting.ProductionCan = m3.specialFeature == FEATURE_CAN;
            setting.ProductionCn = m3.specialFeature == FEATURE_CN;
            setting.ProductionRus = m3.specialFeature == FEATURE_RUS;
            setting.ProductionSg = m3.specialFeature == FEATURE_SG;
        }

        /// <summary>
        /// Maps three fixed test suite ids to a generation. Any other id throws, so a new suite
        /// needs its own branch here.
        /// </summary>
        public static LiftGeneration GetLiftGeneration(Guid testSuiteId) {
            if (testSuiteId == Guid.Parse("79C568A1-E3BF-482B-B951-3DBA8B58086A"))
                return LiftGeneration.Gen3;

            if (testSuiteId == Guid.Parse("518960F6-8D49-4355-AEA6-FC854D110D41"))
                return LiftGeneration.Mpc;

            if (testSuiteId == Guid.Parse("10C021AA-7F37-42F4-A808-8E414178EF8A"))
                return LiftGeneration.Mpc;

            throw new Exception("Not supported lift generation!");
        }

        /// <summary>
        /// Builds a bit set of the modules present. Each flag is OR-ed in, so setting
        /// FollowerMotorsafety1 twice for a twin with four motors has no extra effect.
        /// </summary>
        private static SystemId GetSystemId(ProductDetails pd)
        {
            var systemId = SystemId.None;

            // ALL Lifts have power steering
            systemId |= SystemId.LeaderMotorsafety1;

            if (pd.IsTwin()) {
                systemId |= SystemId.FollowerMotorsafety1;
            }

            // Four motors add a second leader safety board and both follower boards, whatever the
            // strap count. For example, a 4-motor twin with a scale ends up with all four
            // motorsafety flags plus both comm modules.
            if (pd.GetMotors() == 2 && pd.GetStraps() == 1) {
                systemId |= SystemId.LeaderMotorsafety2;
            }
            else if (pd.GetMotors() == 4) {
                systemId |= SystemId.LeaderMotorsafety2;
                systemId |= SystemId.FollowerMotorsafety1;
                systemId |= SystemId.FollowerMotorsafety2;
            }

            // GH1F takes the dedicated aux module and skips the general one, even when it has
            // horizontal motors or NL.
            if (pd.IsGH1F())
            {
                systemId |= SystemId.LeaderAuxModuleForGH1F;
            }
            else if (pd.GetHorizontalMotors() > 0 || pd.IsNl()) {
                systemId |= SystemId.LeaderAuxModule;
            }

            if (pd.HasService() || pd.GetScaleType() != 0 || pd.HasClm()) {
                systemId |= SystemId.LeaderCommModule;
            }

            if (pd.GetScaleType() != 0 && pd.IsTwin()) {
                systemId |= SystemId.FollowerCommModule;
            }

            return systemId;
        }

        /// <summary>
        /// Speeds other than 20, 40 or 60 mm/s throw. For example, speed 40 returns 1107 for either
        /// generation.
        /// </summary>
        public static int GetGainMwPerKg(int speed, LiftGeneration generation)
        {
            switch (speed)
            {
                case 20:
                    return generation == LiftGeneration.Gen3 ? (int)WattGain.Speed20Gen3 : (int)WattGain.Speed20Mpc;
                case 40:
                    return generation == LiftGeneration.Gen3 ? (int)WattGain.Speed40Gen3 : (int)WattGain.Speed40Mpc;
                case 60:
                    return generation == LiftGeneration.Gen3 ? (int)WattGain.Speed60Gen3 : (int)WattGain.Speed60Mpc;
            }

            throw new Exception(String.Format("Invalid speed for getting gain. Speed: {0}", speed));
        }

        /// <summary>
        /// For two straps the safe working load is halved, because each strap carries half. For
        /// example, 400 kg becomes 200 kg.
        /// </summary>
        public static long GetOverloadLimitWatt(ProductType productType, LiftGeneration generation, int swl, int straps, int motors, int speed, bool isSg)
        {
            float FACTOR_200N_TO_22KG = 1.2f;
            float FACTOR_ECH_SG = isSg ? 1.375f : 1.10f; 
            
            if (straps == 2)
            {
                swl = swl / 2;
            }

            // swl times gain is divided by 1000 in integer arithmetic before the float factors are
            // applied. Trace for Gen3, 200 kg, 1 strap, 1 motor, 40 mm/s, not SG: 200*1107=221400,
            // /1000=221, *1.10=243.1, *1.2=291.72, +11 offset = 302.72, cast to 302.
            return (int)(swl * GetGainMwPerKg(speed, generation) / 1000 * FACTOR_ECH_SG * FACTOR_200N_TO_22KG + GetLooseStrapWatt(productType, generation, straps, motors, speed));
        }

        /// <summary>
        /// GHZ is checked first and ignores speed and motors. Then speed 20 ignores motors, and 40
        /// or 60 need exactly 1 or 2 motors per strap. Every other combination, and any generation
        /// other than Gen3 or Mpc, throws.
        /// </summary>
        public static int GetLooseStrapWatt(ProductType productType, LiftGeneration generation, int straps, int motors, int speed)
        {
            int looseStrapWatt;
            // Integer division: 4 motors on 2 straps gives 2, and 3 motors on 2 straps gives 1. A
            // strap count of 0 throws DivideByZeroException.
            int motorsPerStrap = motors / straps;

            if (generation == LiftGeneration.Gen3)
            {
                // Gen 3
                if (productType == ProductType.GHZ)
                {
                    looseStrapWatt = (int)LooseStrapWatt.GhzGen3;
                }
                else if (speed == 20)
                {
                    looseStrapWatt = (int)LooseStrapWatt.Speed20Gen3;
                }
                else if (speed == 40 && motorsPerStrap == 1)
                {
                    looseStrapWatt = (int)LooseStrapWatt.OneMotorPerStrapSpeed40Gen3;
                }
                else if (speed == 40 && motorsPerStrap == 2)
                {
                    looseStrapWatt = (int)LooseStrapWatt.TwoMotorsPerStrapSpeed40Gen3;
                }
                else if (speed == 60 && motorsPerStrap == 1)
                {
                    looseStrapWatt = (int)LooseStrapWatt.OneMotorPerStrapSpeed60Gen3;
                }
                else if (speed == 60 && motorsPerStrap == 2)
                {
                    looseStrapWatt = (int)LooseStrapWatt.TwoMotorsPerStrapSpeed60Gen3;
                }
                else
                {
                    throw new Exception(string.Format("Invalid combination: productType: {0}, motorsPerStrap: {1}, speed: {2}", productType, motorsPerStrap, speed));
                }
            }
            else if (generation == LiftGeneration.Mpc)
            {
                // Gen 4  
                if (productType == ProductType.GHZ)
                {
                    looseStrapWatt = (int)LooseStrapWatt.GhzMpc;
                }
                else if (speed == 20)
                {
                    looseStrapWatt = (int)LooseStrapWatt.Speed20Mpc;
                }
                else if (speed == 40 && motorsPerStrap == 1)
                {
                    looseStrapWatt = (int)LooseStrapWatt.OneMotorPerStrapSpeed40Mpc;
                }
                else if (speed == 40 && motorsPerStrap == 2)
                {
                    looseStrapWatt = (int)LooseStrapWatt.TwoMotorsPerStrapSpeed40Mpc;
                }
                else if (speed == 60 && motorsPerStrap == 1)
                {
                    looseStrapWatt = (int)LooseStrapWatt.OneMotorPerStrapSpeed60Mpc;
                }
                else if (speed == 60 && motorsPerStrap == 2)
                {
                    looseStrapWatt = (int)LooseStrapWatt.TwoMotorsPerStrapSpeed60Mpc;
                }
                else
                {
                    throw new Exception(string.Format("Invalid combination: productType: {0}, motorsPerStrap: {1}, speed: {2}", productType, motorsPerStrap, speed));
                }
            }
            else
            {
                throw new Exception(string.Format("Invalid combination: productType: {0}, motorsPerStrap: {1}, speed: {2}", productType, motorsPerStrap, speed));
            }

            return looseStrapWatt;
        }

        /// <summary>
        /// Speed 20 returns 0 before any validation. Speeds 40 and 60 add the table value to the
        /// offset, and anything else throws.
        /// </summary>
        public static long GetTurboStartLimitWatt(LiftGeneration generation, int straps, int motors, int speed, int looseStrapWatt)
        {
            var motorsPerStrap = motors / straps;
            // For an Mpc twin the offset is halved (integer division) before the table value is
            // added, and the sum is doubled at the end. Trace for Mpc, 2 straps, 4 motors, 60
            // mm/s, offset 55: 55/2=27, +45=72, *2=144. The same input on Gen3 gives 42+45=87.
            long turboStartValue = generation == LiftGeneration.Mpc && straps == 2 ? looseStrapWatt / 2 : looseStrapWatt;
            bool validCombination = false;

            switch (motorsPerStrap)
            {
                case 1:
                    switch (speed)
                    {
                        case 20:
                            return 0;
                        case 40:
                            turboStartValue += (int)WattStartTurboValue.OneMotorPerStrapSpeed40;
                            validCombination = true;
                            break;
                        case 60:
                            turboStartValue += (int)WattStartTurboValue.OneMotorPerStrapSpeed60;
                            validCombination = true;
                            break;
                    }
                    break;
                case 2:
                    switch (speed)
                    {
                        case 20:
                            return 0;
                        case 40:
                            turboStartValue += (int)WattStartTurboValue.TwoMotorsPerStrapSpeed40;
                            validCombination = true;
                            break;
                        case 60:
                            turboStartValue += (int)WattStartTurboValue.TwoMotorsPerStrapSpeed60;
                            validCombination = true;
                            break;
                    }
                    break;
            }

            // Reached only for speed 40 or 60. An unmatched motors-per-strap value or speed leaves
            // the flag false and throws.
            if (!validCombination)
            {
                throw new Exception(string.Format("Invalid combination. straps: {0}, motors: {1}, speed: {2}", straps, motors, speed));
            }

            return (generation == LiftGeneration.Mpc && straps == 2 ) ? turboStartValue*2 : turboStartValue;
        }

        /// <summary>
        /// Mirrors GetTurboStartLimitWatt with the stop table. For example, Gen3, 1 strap, 1 motor,
        /// 40 mm/s, offset 11 gives 11+70=81.
        /// </summary>
        public static long GetTurboStopLimitWatt(LiftGeneration generation, int straps, int motors, int speed, int looseStrapWatt)
        {
            var motorsPerStrap = motors / straps;
            // Same halve-then-double handling as the start limit for Mpc twins, so the two limits
            // stay comparable.
            long turboStopValue = generation == LiftGeneration.Mpc && straps == 2 ? looseStrapWatt / 2 : looseStrapWatt;
            bool validCombination = false;

            switch (motorsPerStrap)
            {
                case 1:
                    switch (speed)
                    {
                        case 20:
                            return 0;
                        case 40:
                            turboStopValue += (int)WattStopTurboValue.OneMotorPerStrapSpeed40;
                            validCombination = true;
                            break;
                        case 60:
                            turboStopValue += (int)WattStopTurboValue.OneMotorPerStrapSpeed60;
                            validCombination = true;
                            break;
                    }
                    break;
                case 2:
                    switch (speed)
                    {
                        case 20:
                            return 0;
                        case 40:
                            turboStopValue += (int)WattStopTurboValue.TwoMotorsPerStrapSpeed40;
                            validCombination = true;
                            break;
                        case 60:
                            turboStopValue += (int)WattStopTurboValue.TwoMotorsPerStrapSpeed60;
                            validCombination = true;
                            break;
                    }
                    break;
            }

            if (!validCombination)
            {
                throw new Exception(string.Format("Invalid combination. Straps: {0}, motors: {1}, speed: {2}", straps, motors, speed));
            }

            return (generation == LiftGeneration.Mpc && straps == 2) ? turboStopValue * 2 : turboStopValue;            
        }

        /// <summary>
        /// The order of calls matters. SetHoistSettings sets the speed used by turbo, gain and
        /// overload. SetNomenclatureAndProductionSettings sets ProductionNl, which the horizontal
        /// motor fields read. The leader entry is added before the optional follower.
        /// </summary>
        private static Dictionary<DestinationAddress,Setting> CreateSettings(ProductDetails pd, ProductFeatures pf, LookupResult m3)
        {
            var result = new Dictionary<DestinationAddress, Setting>();

            var setting = Setting.GetDefaultSetting();

            SetHoistSettings(setting, pd, m3);
            SetTurboSettings(setting, pd, m3);

            setting.ClmEnabled = m3.HasFeature("CLM");

            setting.ServiceEnabled = m3.HasFeature("Service");
            if (setting.ServiceEnabled.Value)
            {
                var utcNow = DateTime.UtcNow;
                // Today's UTC date at midnight plus 366 days, stored as Unix time.
                var nextServiceDate = utcNow.Date.AddDays(366).Date;
                setting.ServiceNextServiceDate = (long)UnixTimeHelper.ConvertToUnixTime(nextServiceDate);
            }

            setting.TrainerEnabled = m3.HasFeature("Trainer");
            setting.TrainerMaxTrainingTimeS = 30 * 60;
            SetHandControl(setting, pd, m3);

            // Gain, offset and overload limit all use the normal speed chosen in SetHoistSettings,
            // so a Slow lift uses the 20 mm/s rows.
            setting.LiftMotorGainMwPerKg = GetGainMwPerKg(setting.LiftNormalSpeedMmPerS.Value, pd.Generation);
            setting.LiftMotorPowerOffsetWatt = GetLooseStrapWatt(pd.ProductType, pd.Generation, m3.straps, m3.motors, setting.LiftNormalSpeedMmPerS.Value);
            // The SG special feature selects the larger 1.375 factor inside the overload
            // calculation.
            setting.LiftMotorOverloadLimitWatt = GetOverloadLimitWatt(pd.ProductType, pd.Generation, m3.weight, m3.straps, m3.motors, setting.LiftNormalSpeedMmPerS.Value, m3.specialFeature == FEATURE_SG);

            setting.SuppressWarningChargerOff = m3.HasFeature("Charging in handcontrol"); // Always suppress charger warning when charging in HC 
            setting.SuppressWarningChargerOffBuzzer = m3.HasFeature("Charging in handcontrol"); // Always suppress charger warning when charging in HC 
            setting.SuppressWarningChargerOn = m3.HasFeature("Charging in handcontrol"); // Always suppress charger warning when charging in HC 

            setting.WifiEnabled = m3.HasFeature("WiFi");
            setting.WifiTestEnabled = false;
            setting.WifiLocationDataEnabled = m3.HasFeature("CLM");
            setting.WifiSendDataEnabled = m3.HasFeature("CLM");
            setting.WifiIp = "";
            setting.WifiSsid = "";
            setting.WifiSecurityMode = 4;
            setting.WifiApUsername = "";
            setting.WifiApPassword = "";
            setting.WifiNtpHostName = "dk.pool.ntp.org";
            setting.WifiCloudHostName = "iothub.example";
            setting.WifiCloudDeviceId = "";
            setting.WifiEapMethod = 1;
            setting.WifiPrivateKeyPassword = "";
            setting.WifiDhcpEnabled = true;
            setting.WifiGateway = "";
            setting.WifiNetmask = "255.255.255.0";
            setting.WifiPreferredDns = "";
            setting.WifiAlternativeDns = "";
            setting.WifiBand = 2;

            setting.IrEnabled = m3.HasFeature("IR");
            setting.IrChannel = 1;

            // Scale Class III takes priority over plain Scale when both features are present.
            if (m3.HasFeature("Scale Class III"))
            {
                setting.ScaleType = (byte)ScaleType.SCALE_TYPE_CLASS_3;
            }
            else if (m3.HasFeature("Scale"))
            {
                setting.ScaleType = (byte)ScaleType.SCALE_TYPE_NORMAL;
            }
            else
            {
                setting.ScaleType = (byte)ScaleType.SCALE_TYPE_NONE;
            }

            SetNomenclatureAndProductionSettings(setting, pf, m3);

            setting.HorizontalSpeedPct = 90;
            // The NL flag alone enables horizontal driving and forces a motor count of 1, whatever
            // horizontalMotors says.
            setting.HorizontalMotorEnabled = (m3.horizontalMotors > 0 || setting.ProductionNl.Value);
            setting.HorizontalAmountOfMotors = (byte)(setting.ProductionNl.Value ? 1 : m3.horizontalMotors);

            SetInstallationMotorSettings(setting, pd, m3);

            result.Add(pd.GetLeader(), setting);

            // The follower gets a clone taken after every field is filled, so it starts with
            // exactly the leader's values, including the hand control and installation motor
            // settings.
            if (setting.HoistTwinEnabled.Value)
            {
                var settingClone = (Setting)setting.Clone();
                result.Add(pd.GetFollower(), settingClone);
            }

            return result;
        }

        /// <summary>
        /// Gets the full motorsafety parameter set for this product, then copies it into one list
        /// per board address that the motor and strap layout implies. The AUX board receives the
        /// aux values.
        /// </summary>
        private static void SetGen3Parameters(ProductDetails pd, ProductFeatures pf, InstallationMotor installationMotor, bool isNL)
        {
            var pe = new ProductEntry();

            pe.ProductNumber = pd.ProductNumber;
            pe.Description = pd.Description;
            pe.HoistType = ConvertProductTypeToLiftType(pd.ProductType);
            pe.Straps = pd.GetStraps();
            pe.Motors = pd.GetMotors();
            pe.MaxLoad = pd.GetSwlKg();

            // NL forces the actuator drive type. Otherwise the type comes from the product type
            // and the horizontal motor count.
            pe.DriveMotors = (isNL) ? DriveMotorType.ActuatorMotor : GetDriveMotorType(pd.GetHorizontalMotors(), pd.ProductType);
            pe.Features = pf;
            pe.InstallationMotor = installationMotor;

            var sm = new SettingsManager();

            var p = sm.GetAllParameters(pe);

            // Verify that we now have a complete list of parameters
            if (p.Count != Enum.GetNames(typeof(MotorsafetyParameter)).Length)
            {
                throw new Exception("Unexpected amount of parameters!");
            }

            // Master_MS1 is always present. Slave boards exist only for two straps, and second
            // boards only for two motors on one strap or four motors in total.
            pd.Parameters.Add(DestinationAddress.Master_MS1, new List<ParameterEntry>());
            if (pd.GetStraps() == 2)
            {
                pd.Parameters.Add(DestinationAddress.Slave_MS1, new List<ParameterEntry>());
            }

            if (pd.GetMotors() == 2 && pd.GetStraps() == 1)
            {
                pd.Parameters.Add(DestinationAddress.Master_MS2, new List<ParameterEntry>());
            }
            else if (pd.GetMotors() == 4)
            {
                pd.Parameters.Add(DestinationAddress.Master_MS2, new List<ParameterEntry>());
                if (pd.GetStraps() == 2)
                {
                    pd.Parameters.Add(DestinationAddress.Slave_MS2, new List<ParameterEntry>());
                }
            }

            // QuickReleaseMotor and NoDriveMotor do not add an AUX list, so those lifts get no AUX
            // parameters.
            if (pe.DriveMotors == DriveMotorType.InstallationMotor || pe.DriveMotors == DriveMotorType.ActuatorMotor ||
                pe.DriveMotors == DriveMotorType.OneDriveMotor || pe.DriveMotors == DriveMotorType.TwoDriveMotors)
            {
                pd.Parameters.Add(DestinationAddress.Master_AUX, new List<ParameterEntry>());
            }

            foreach (var pl in pd.Parameters)
            {
                foreach (var prm in p)
                {
                    // Each board receives every parameter with the third argument 0. Only the
                    // Master_AUX list takes ParameterAuxValue.
                    pl.Value.Add(new ParameterEntry(prm.ParameterIndex, (pl.Key != DestinationAddress.Master_AUX) ? prm.ParameterValue : prm.ParameterAuxValue, 0));
                }
            }
        }

        /// <summary>
        /// GH1F and GH1Q are decided by type alone. Other types use one or two horizontal motors,
        /// and any other count, 0 included, yields NoDriveMotor.
        /// </summary>
        private static DriveMotorType GetDriveMotorType(int horizontalMotors, ProductType productType)
        {
            if (productType == ProductType.GH1F)
            {
                return DriveMotorType.InstallationMotor;
            }
            else if (productType == ProductType.GH1Q)
            {
                return DriveMotorType.QuickReleaseMotor;
            }
            else
            {
                if (horizontalMotors == 1)
                {
                    return DriveMotorType.OneDriveMotor;
                }
                else if (horizontalMotors == 2)
                {
                    return DriveMotorType.TwoDriveMotors;
                }
            }

            return DriveMotorType.NoDriveMotor;
        }

        /// <summary>
        /// Matching is exact and case-sensitive after one suffix is trimmed. Any unknown text
        /// throws and quotes the untrimmed input.
        /// </summary>
        private static Valtabex.Message.Enums.ProductType ConvertM3LiftTypeToProductType(string liftType)
        {
            switch(TrimLiftType(liftType))
            {
                case "GH1":
                    return ProductType.GH1;
                case "GH1+":
                    return ProductType.GH1Plus;
                case "GH1 F":
                    return ProductType.GH1F;
                case "GH1+ F":
                    return ProductType.GH1PlusF;
                case "GH1 Q":
                    return ProductType.GH1Q;
                case "GH1+ Q":
                    return ProductType.GH1PlusQ;
                case "GH3":
                    return ProductType.GH3;
                case "GH3+":
                    return ProductType.GH3Plus;
                case "GH3+ Twin":
                    return ProductType.GH3Twin;
                case "GHZ":
                    return ProductType.GHZ;
                case "GL5":
                    return ProductType.GL5;
                case "GLS5":
                    return ProductType.GLS5;
                default:
                    throw new Exception("Invalid lift type from M3: " + liftType);
            }
        }

        /* Trims a lift type from concatenations like "GH1 NL". This is not supported */
        private static string TrimLiftType(string liftType)
        {
            // Only one suffix is removed, and the length cut matches the suffix with its leading
            // space. For example, "GH1+ Q NL" becomes "GH1+ Q" and "GH3 SLOW" becomes "GH3".
            if (liftType.EndsWith(" NL") || liftType.EndsWith(" CN") || liftType.EndsWith(" BR") || liftType.EndsWith(" SG"))
            {
                return liftType.Substring(0, liftType.Length - 3);
            }
            else if (liftType.EndsWith(" CAN"))
            {
                return liftType.Substring(0, liftType.Length - 4);
            }
            else if (liftType.EndsWith(" SLOW"))
            {
                return liftType.Substring(0, liftType.Length - 5);
            }
            return liftType;
        }

        /// <summary>
        /// GHZ and the GH1 and GH3 families map here; GL5, GLS5 and any other value throw. GH3Twin
        /// shares LiftType1.GH3Plus with GH3Plus.
        /// </summary>
        private static LiftType1 ConvertProductTypeToLiftType(ProductType productType)
        {
            switch(productType)
            {
                case ProductType.GH1:
                case ProductType.GH1F:
                case ProductType.GH1Q:
                case ProductType.GH1Plus:
                case ProductType.GH1PlusQ:
                case ProductType.GH1PlusF:
                    return LiftType1.GH1; // Yes its GH2 its a bug

                case ProductType.GH3:
                    return LiftType1.GH3;

                case ProductType.GH3Plus:
                case ProductType.GH3Twin:
                    return LiftType1.GH3Plus;

                case ProductType.GHZ:
                    return LiftType1.GHZ;

                default:
                    throw new Exception(String.Format("Invalid product type: {0}", productType));
            }
        }
    }
}
