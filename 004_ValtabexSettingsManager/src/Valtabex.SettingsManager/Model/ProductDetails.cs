/*
 * Describes one product built from per-address Setting records and answers questions about its
 * configuration. Most queries read the Setting at the leader address, which GetLeader takes as the
 * first entry of GetHoistAddresses. That list depends on Generation and IsTwin, so Generation and
 * ProductType must be set, and Settings must hold the leader's entry, before those queries run.
 * Derived values such as motor counts, the comm module code and the print address list combine
 * these single-setting reads. Features and PcbBoards feed the feature and board checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using ProductType = Valtabex.Message.Enums.ProductType;

namespace Valtabex.SettingsManager.Model
{
    public class ProductDetails
    {
        /// <summary>
        /// Only Settings and Parameters start as empty dictionaries. PcbBoards and Features stay
        /// null until assigned; GetPcbBoardAmount tolerates that, but HasActiveOrPossibleFeature
        /// does not.
        /// </summary>
        public ProductDetails()
        {
            Settings = new Dictionary<DestinationAddress, Setting>();
            Parameters = new Dictionary<DestinationAddress, List<ParameterEntry>>();
        }

        public ProductType ProductType { get; set; }
        public int ProductNumber { get; set; }
        public DateTime Created { get; set; }
        public string Description { get; set; }
        public Dictionary<DestinationAddress, Setting> Settings { get; set; }
        public Dictionary<DestinationAddress, List<ParameterEntry>> Parameters { get; set; }
        public long SerialNumber { get; set; }
        public ushort Gen3SpeedIndex { get; set; }
        public SystemId SystemId { get; set; }
        public string SystemIdAsString { get; set; }
        public LiftGeneration Generation { get; set; }
        public short PackagePosition { get; set; }
        public short HoistHeight { get; set; }
        public string Ean { get; set; }
        public Dictionary<PcbBoard, int> PcbBoards { get; set; }
        public List<Feature> Features { get; set; }
        public DateTime ManufactureDate { get; set; }

        /// <summary>
        /// Compares the leader's hand-control code against four fixed codes. Each comparison
        /// re-reads the setting, so a missing leader entry throws.
        /// </summary>
        public bool HasDigitalHandControl()
        {
            return ((uint)GetHandControl() == 551067) || ((uint)GetHandControl() == 551068) ||
                   ((uint)GetHandControl() == 559466) || ((uint)GetHandControl() == 559465);
        }

        /// <summary>
        /// Only the first feature with this name is checked, and it counts when either active or
        /// possible is true. An absent name gives false, and a null Features list throws.
        /// </summary>
        public bool HasActiveOrPossibleFeature(string feature)
        {
            if (Features.Any(x => x.name == feature))
                if (Features.First(x => x.name == feature).active || Features.First(x => x.name == feature).possible)
                    return true;
            return false;
        }

        /// <summary>
        /// Same pattern as HasDigitalHandControl, using five different fixed codes.
        /// </summary>
        public bool IsChargingHandControl()
        {
            return ((uint)GetHandControl() == 550860) || ((uint)GetHandControl() == 551150) ||
                   ((uint)GetHandControl() == 559463) || ((uint)GetHandControl() == 559462) ||
                   ((uint)GetHandControl() == 559467);
        }

        public bool HasInfraredEnabled()
        {
            return Settings[GetLeader()].IrEnabled.Value;
        }

        public bool HasHiPot()
        {
            return Settings[GetLeader()].ProductionHipot.Value;
        }

        public bool HasExtendedTrolley()
        {
            return Settings[GetLeader()].Production25mmTrolley.Value;
        }

        /// <summary>
        /// Twin status comes only from ProductType being GH3Twin, for both Gen3 and Mpc. It decides
        /// whether a follower address exists and doubles the motor and strap counts.
        /// </summary>
        public bool IsTwin()
        {
            return ProductType == ProductType.GH3Twin;
        }

        /// <summary>
        /// Takes the first hoist address: Master_MS1 for Gen3, Mpc_Leader for Mpc. For any other
        /// Generation the list is empty and First throws, which also breaks every
        /// Settings[GetLeader()] read.
        /// </summary>
        public DestinationAddress GetLeader()
        {
            return GetHoistAddresses().ToList().First();
        }

        /// <summary>
        /// Takes the last hoist address, so for a non-twin product it returns the same address as
        /// GetLeader.
        /// </summary>
        public DestinationAddress GetFollower()
        {
            return GetHoistAddresses().ToList().Last();
        }

        /// <summary>
        /// Builds a bit code: CLM adds 1, service adds 2, and any scale type other than none adds
        /// 4. For example, service plus a scale gives 6, and zero means no comm module address is
        /// added.
        /// </summary>
        public int GetCommModuleCode()
        {
            var code = 0;
            if (HasClm())
            {
                code += 1;
            }

            if (HasService())
            {
                code += 2;
            }

            if (GetScaleType() != ScaleType.SCALE_TYPE_NONE)
            {
                code += 4;
            }

            return code;
        }

        /// <summary>
        /// The leader comes first and the follower second; GetLeader and GetFollower depend on that
        /// order.
        /// </summary>
        public IEnumerable<DestinationAddress> GetHoistAddresses()
        {
            var addressList = new List<DestinationAddress>();
            switch (Generation)
            {
                case LiftGeneration.Gen3:
                    addressList.Add(DestinationAddress.Master_MS1);
                    if (IsTwin())
                        addressList.Add(DestinationAddress.Slave_MS1);
                    break;
                case LiftGeneration.Mpc:
                    addressList.Add(DestinationAddress.Mpc_Leader);
                    if (IsTwin())
                        addressList.Add(DestinationAddress.Mpc_Follower);
                    break;
            }

            return addressList;
        }
        /// <summary>
        /// Addresses are added in this order: Basic_Hand_Control for two of the digital
        /// hand-control codes, the hoist addresses, MS2 boards for dual motors, AUX, then comm
        /// modules. Example: a Gen3 twin with dual motors and a scale, no horizontal motors, not
        /// GH1F or NL, and another hand control yields Master_MS1, Slave_MS1, Master_MS2,
        /// Slave_MS2, Master_Comm_Module, Slave_Comm_Module.
        /// </summary>
        public IEnumerable<DestinationAddress> GetGen3PrintAddresses()
        {
            var addressList = new List<DestinationAddress>();
            if ((uint)GetHandControl() == 559465 || (uint)GetHandControl() == 559466)
                addressList.Add(DestinationAddress.Basic_Hand_Control);
            
            addressList.AddRange(GetHoistAddresses());
            
            if (IsDualMotor())
            {
                addressList.Add(DestinationAddress.Master_MS2);
                if (IsTwin())
                    addressList.Add(DestinationAddress.Slave_MS2);

            }

            // AUX is added for horizontal motors, GH1F products, or the NL production flag.
            if (GetHorizontalMotors() > 0 || IsGH1F() || IsNl())
                addressList.Add(DestinationAddress.Master_AUX);

            if (GetCommModuleCode() > 0)
                addressList.Add(DestinationAddress.Master_Comm_Module);

            // The follower gets its own comm module only when a scale is fitted, not for CLM or
            // service alone.
            if (IsTwin() && GetScaleType() != ScaleType.SCALE_TYPE_NONE)
                addressList.Add(DestinationAddress.Slave_Comm_Module);

            return addressList;
        }

        /// <summary>
        /// Total motors across hoists: a single hoist gives 1 or 2 depending on HoistDualMotor, and
        /// a twin gives 2 or 4. Only the leader's flag is read.
        /// </summary>
        public int GetMotors()
        {
            if (!IsTwin())
                return !Settings[GetLeader()].HoistDualMotor.Value ? 1 : 2;

            return !Settings[GetLeader()].HoistDualMotor.Value ? 2 : 4;
        }

        /// <summary>
        /// Twin totals are halved, so a dual-motor twin returns 4 / 2 = 2.
        /// </summary>
        public int GetMotorsPerHoist()
        {
            if (!IsTwin())
                return GetMotors();

            return GetMotors() / 2;
        }

        /// <summary>
        /// The strap count follows twin status only, not any setting.
        /// </summary>
        public int GetStraps()
        {
            if (IsTwin())
                return 2;
            return 1;
        }

        public ushort GetSpeed()
        {
            return (ushort)Settings[GetLeader()].LiftNormalSpeedMmPerS.Value;
        }

        public bool HasService()
        {
            return Settings[GetLeader()].ServiceEnabled.Value;
        }

        public bool HasWiFi()
        {
            return Settings[GetLeader()].WifiEnabled.Value;
        }

        /// <summary>
        /// Reads only Generation and PcbBoards, so it needs no leader Setting. Gen3 always gives
        /// false.
        /// </summary>
        public bool HasWiFiHardware()
        {
            return Generation == LiftGeneration.Mpc && GetPcbBoardAmount(PcbBoard.WiFi) > 0 ? true : false;
        }

        public bool HasClm()
        {
            return Settings[GetLeader()].ClmEnabled.Value;
        }

        public HandControl GetHandControl()
        {
            return (HandControl)Settings[GetLeader()].HandControlType.Value;
        }

        public int GetHorizontalMotors()
        {
            return Settings[GetLeader()].HorizontalAmountOfMotors.Value;
        }

        public bool IsGH1F()
        {
            return ProductType == ProductType.GH1PlusF || ProductType == ProductType.GH1F;
        }

        public bool IsGH1Q()
        {
            return ProductType == ProductType.GH1PlusQ || ProductType == ProductType.GH1Q;
        }

        public ushort GetStandbyTimeS()
        {
            return (ushort)Settings[GetLeader()].HoistStandbyTimeS.Value;
        }

        public ScaleType GetScaleType()
        {
            return (ScaleType)Settings[GetLeader()].ScaleType.Value;
        }

        public bool IsDualMotor()
        {
            return Settings[GetLeader()].HoistDualMotor.Value;
        }

        public ushort GetSwlKg()
        {
            return (ushort)Settings[GetLeader()].HoistSwlKg.Value;
        }

        public bool HasTrainer()
        {
            return Settings[GetLeader()].TrainerEnabled.Value;
        }

        public bool HasTurbo()
        {
            return Settings[GetLeader()].TurboEnabled.Value;
        }

        /// <summary>
        /// The turbo and WiFi getters from here on accept only Mpc products and throw for any other
        /// Generation before touching Settings.
        /// </summary>
        public uint GetStartLimitGram()
        {
            if (Generation == LiftGeneration.Mpc)
                return (ushort)Settings[GetLeader()].TurboStartLimitGram.Value;

            throw new Exception("Not supported!");
        }

        public uint GetStopLimitGram()
        {
            if (Generation == LiftGeneration.Mpc)
                return (ushort)Settings[GetLeader()].TurboStopLimitGram.Value;

            throw new Exception("Not supported!");
        }

        public ushort GetTurboSpeedInMm()
        {
            if (Generation == LiftGeneration.Mpc)
                return (ushort)Settings[GetLeader()].TurboSpeedMmPerS.Value;

            throw new Exception("Not supported!");
        }

        public ushort GetTurboToggleDelayMs()
        {
            if (Generation == LiftGeneration.Mpc)
                return (ushort)Settings[GetLeader()].TurboToggleDelayMs.Value;

            throw new Exception("Not supported!");
        }

        public bool HasWiFiEnabled()
        {
            if (Generation == LiftGeneration.Mpc)
                return Settings[GetLeader()].WifiEnabled.Value;

            throw new Exception("Not supported!");
        }

        public bool HasWiFiTestEnabled()
        {
            if (Generation == LiftGeneration.Mpc)
                return Settings[GetLeader()].WifiTestEnabled.Value;

            throw new Exception("Not supported!");
        }

        public bool HasWiFiLocationDataEnabled()
        {
            if (Generation == LiftGeneration.Mpc)
                return Settings[GetLeader()].WifiLocationDataEnabled.Value;

            throw new Exception("Not supported!");
        }

        public bool HasWiFiSendDataEnabled()
        {
            if (Generation == LiftGeneration.Mpc)
                return Settings[GetLeader()].WifiSendDataEnabled.Value;

            throw new Exception("Not supported!");
        }

        /// <summary>
        /// These production flags use GetValueOrDefault, so an unset value reads as false instead
        /// of throwing.
        /// </summary>
        public bool IsNl()
        {
            return Settings[GetLeader()].ProductionNl.GetValueOrDefault();
        }

        public bool IsSg()
        {
            return Settings[GetLeader()].ProductionSg.GetValueOrDefault();
        }

        public bool IsCan()
        {
            return Settings[GetLeader()].ProductionCan.GetValueOrDefault();
        }

        public bool IsCn()
        {
            return Settings[GetLeader()].ProductionCn.GetValueOrDefault();
        }

        public bool IsRus()
        {
            return Settings[GetLeader()].ProductionRus.GetValueOrDefault();
        }

        /// <summary>
        /// Returns 0 when PcbBoards is null or lacks the board.
        /// </summary>
        public int GetPcbBoardAmount(PcbBoard board)
        {
            if (PcbBoards != null && PcbBoards.ContainsKey(board))
                return PcbBoards[board];
            return 0;
        }

        /// <summary>
        /// Serial numbers above 9999990000 count as test products; 9999990000 itself does not.
        /// </summary>
        public bool IsTestProduct()
        {
            return SerialNumber > 9999990000;
        }

        /// <summary>
        /// Defined only for GH3, GH3Plus and GH3Twin; other types throw. The base is 9.6 for one
        /// motor per hoist, otherwise 14.2, plus 0.9 per horizontal motor and 0.6 with load cells.
        /// For example, a single-motor GH3 with two horizontal motors and a Scale feature gives 9.6
        /// + 1.8 + 0.6 = 12.0.
        /// </summary>
        public float GetHoistWeight()
        {
            float weight;
            switch (ProductType)
            {
                case ProductType.GH3:
                case ProductType.GH3Plus:
                case ProductType.GH3Twin:
                    weight = GetMotorsPerHoist() == 1 ? 9.6f : 14.2f;
                    weight += GetHorizontalMotors() * 0.9f;

                    if (HasLoadCells())
                        weight += 0.6f;

                    return weight;
            }

            throw new Exception("Weight not specified for product type " + ProductType.ToString());
        }

        /// <summary>
        /// Load cells are assumed when the Scale, Scale Class III or Trainer feature is active or
        /// possible.
        /// </summary>
        public bool HasLoadCells()
        {
            return HasActiveOrPossibleFeature("Scale") || HasActiveOrPossibleFeature("Scale Class III") || HasActiveOrPossibleFeature("Trainer");
        }
    }
}
