// Stand-in for the hoist (a device that cannot be had here): the data the stand-in answers from.
// Plain values with defaults per generation; the stand-in's answers read them and Set* requests change them.
using System;
using System.Collections.Generic;
using System.Globalization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Sc = Valtabex.Message.Enums.Sc;

namespace Stubs
{
    public enum HoistGeneration { Mpc, Sc, ThirdGen }

    /// <summary>One controller board that answers on the link, at its address.</summary>
    public sealed class HoistModule
    {
        public HoistModule(ushort firmwareVersion, ushort bootloaderVersion = 0)
        {
            FirmwareVersion = firmwareVersion;
            BootloaderVersion = bootloaderVersion;
        }

        public ushort FirmwareVersion { get; set; }

        public ushort BootloaderVersion { get; set; }

        /// <summary>What the module runs now (ThirdGen system actions change it; status telegrams report it).</summary>
        public ModuleState Mode { get; set; } = ModuleState.Firmware;
    }

    public sealed partial class HoistState
    {
        // Identity
        public HoistGeneration Generation { get; set; }
        /// <summary>What the hoist is. MPC and SC send it in their hoist settings; a ThirdGen hoist does not,
        /// Core derives it from the lift-type parameters (<see cref="EeParameters"/>), which must agree with it.</summary>
        public ProductType ProductType { get; set; }
        public ulong SerialNumber { get; set; }
        public uint ProductNumber { get; set; }
        public DateTime ProductionDate { get; set; }
        public string HoistId { get; set; } = "STANDIN-HOIST";

        /// <summary>The 24-character label a ThirdGen motorsafety holds: product number (8 digits), serial number
        /// digits 3-5, production date (yyyyMMdd), serial number digits 6-10 (serial padded to 10 digits). A label written
        /// sets the three.</summary>
        public string SoftwareLabel
        {
            get
            {
                var serial = SerialNumber.ToString().PadLeft(10, '0');
                return ProductNumber.ToString().PadLeft(8, '0') + serial.Substring(2, 3) + ProductionDate.ToString("yyyyMMdd") + serial.Substring(5);
            }
            set
            {
                (ProductNumber, SerialNumber) = (uint.Parse(value.Substring(0, 8)), ulong.Parse(value.Substring(8, 3) + value.Substring(19, 5)));
                ProductionDate = DateTime.ParseExact(value.Substring(11, 8), "yyyyMMdd", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The boards that answer, by address, with their firmware versions.</summary>
        public Dictionary<DestinationAddress, HoistModule> Modules { get; } = new Dictionary<DestinationAddress, HoistModule>();

        // MPC and SC
        public ushort ProtocolMajor { get; set; }
        public ushort ProtocolMinor { get; set; }
        public ushort ProtocolRevision { get; set; }
        public ushort SwlKg { get; set; } = 200;
        public ushort StandbyTimeS { get; set; } = 600;
        public bool DualMotor { get; set; }
        public bool Twin { get; set; }
        public MpcBoardType MpcBoardType { get; set; } = MpcBoardType.MPC_BOARD_TYPE_ADVANCED_SINGLE;
        public bool MdBasicPresent { get; set; }
        public bool MdAdvanced1Present { get; set; }
        public bool MdAdvanced2Present { get; set; }
        /// <summary>The firmware the motor drivers run (each MD board that is present answers with it).</summary>
        public FirmwareVersion MdAppFirmwareVersion { get; set; } = new FirmwareVersion(3, 1, 4, FirmwareType.FIRMWARE_TYPE_RELEASE, 310);
        public FirmwareVersion MdBootFirmwareVersion { get; set; } = new FirmwareVersion(1, 0, 2, FirmwareType.FIRMWARE_TYPE_RELEASE, 102);
        /// <summary>The firmware the simple controller (SC) runs.</summary>
        public FirmwareVersion ScAppFirmwareVersion { get; set; } = new FirmwareVersion(2, 0, 10, FirmwareType.FIRMWARE_TYPE_RELEASE, 2010);
        public FirmwareVersion ScBootFirmwareVersion { get; set; } = new FirmwareVersion(1, 1, 0, FirmwareType.FIRMWARE_TYPE_RELEASE, 110);
        public bool WiFiEnabled { get; set; }
        public bool WiFiTestEnabled { get; set; }
        public bool WiFiLocationDataEnabled { get; set; }
        public bool WiFiSendDataEnabled { get; set; }
        public bool ClmEnabled { get; set; }
        public bool TrainerEnabled { get; set; }
        public ushort TrainerMaxTrainingTimeS { get; set; } = 600;
        public ScaleType ScaleType { get; set; } = ScaleType.SCALE_TYPE_NONE;
        public bool HorizontalEnabled { get; set; }
        public byte HorizontalSpeedPct { get; set; } = 100;
        public byte HorizontalNumberOfMotors { get; set; } = 1;
        /// <summary>Expiry of each paid feature (UNIX time); 0 = none. (The service's stands in HoistState.Licence.cs.)</summary>
        public uint WiFiExpirationDate { get; set; }
        public uint ClmExpirationDate { get; set; }
        public uint TrainerExpirationDate { get; set; }
        public uint ScaleExpirationDate { get; set; }

        // ThirdGen
        /// <summary>The motorsafety's EEPROM parameters by number (MotorsafetyParameter in Core).</summary>
        public Dictionary<ushort, ushort> EeParameters { get; } = new Dictionary<ushort, ushort>();
        /// <summary>The system ID the motorsafeties hold: the OR of the SystemId masks of the modules (SystemId in Core).</summary>
        public int SystemId { get; set; }

        // ThirdGen motorsafety parameter numbers (MotorsafetyParameter in Core).
        public const ushort TurboBoost = 0x0010, LiftType1 = 0x0034, LiftType2 = 0x0035, LiftType3 = 0x0036, LiftType4 = 0x0037, LiftType5 = 0x0047;
        public const ushort TurnoffCharge = 0x0001, WattStartTurbo = 0x000A, WattEndTurbo = 0x000B, SpeedActive = 0x002B, Speed1 = 0x002C, HoistType = 0x002F;

        public static HoistState Default(HoistGeneration generation)
        {
            switch (generation)
            {
                case HoistGeneration.Mpc: return DefaultMpc();
                case HoistGeneration.Sc: return DefaultSc();
                default: return DefaultThirdGen();
            }
        }

        /// <summary>A twin-less MPC hoist on an advanced single board with one advanced motor driver and a
        /// hand control, WiFi, CLM, trainer and a normal scale enabled, protocol 8.0.0.</summary>
        public static HoistState DefaultMpc()
        {
            var state = new HoistState
            {
                Generation = HoistGeneration.Mpc,
                ProductType = ProductType.Alpha,
                SerialNumber = 12345678,
                ProductNumber = 200101,
                ProductionDate = new DateTime(2023, 5, 4),
                ProtocolMajor = 8,
                MpcBoardType = MpcBoardType.MPC_BOARD_TYPE_ADVANCED_SINGLE,
                MdAdvanced1Present = true,
                WiFiEnabled = true,
                ClmEnabled = true,
                TrainerEnabled = true,
                ScaleType = ScaleType.SCALE_TYPE_NORMAL,
            };
            state.Modules[DestinationAddress.Mpc_Leader] = new HoistModule(8012);
            state.Modules[DestinationAddress.Basic_Hand_Control] = new HoistModule(3410, 13410);
            return state;
        }

        /// <summary>A simple-controller hoist (ScBathroom), protocol 2.0.0, with its lifetime and service counters (two of each),
        /// a current notification and an error log of its own codes.</summary>
        public static HoistState DefaultSc()
        {
            var state = new HoistState
            {
                Generation = HoistGeneration.Sc,
                ProductType = ProductType.ScBathroom,
                SerialNumber = 23456789,
                ProductNumber = 300202,
                ProductionDate = new DateTime(2024, 2, 1),
                ProtocolMajor = 2,
                SwlKg = 180,
                TotalLifts = new uint[] { 800, 150 },
                NormalizedLifts = new uint[] { 600000, 110000 },
                HeavyLifts = new uint[] { 40, 9 },
                OverloadLifts = new uint[] { 3, 1 },
            };
            state.Modules[DestinationAddress.SimpleController] = new HoistModule(2010);
            state.ScActiveNotifications.Add(Sc.NotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF);
            state.ScErrorLog.Add(new ScErrorLogItem(5, 1706800000, Sc.NotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_OVER_CURRENT, false, true));
            state.ScErrorLog.Add(new ScErrorLogItem(6, 1706900000, Sc.NotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD, true, false));
            return state;
        }

        /// <summary>A ThirdGen GH1 ceiling hoist (one strap, one motor) with a V2 hand control and a communication
        /// module for WiFi, scale, CLM and trainer: LiftType1 2 (GH1), LiftType2 its safe working load, LiftType3 110,
        /// LiftType4 11100, LiftType5 1; standby time, speeds and turbo limits in the motorsafety's parameters.</summary>
        public static HoistState DefaultThirdGen()
        {
            var state = new HoistState
            {
                Generation = HoistGeneration.ThirdGen,
                ProductType = ProductType.ThirdGenLeader_1Strap_NoStandup_1Motor,
                SerialNumber = 34567890,
                ProductNumber = 400303,
                ProductionDate = new DateTime(2022, 9, 15),
                SystemId = 0x00000001 | 0x08000000, // LeaderMotorsafety1 | LeaderCommModule
            };
            state.Modules[DestinationAddress.Basic_Hand_Control] = new HoistModule(3410, 13410);
            state.Modules[DestinationAddress.Master_MS1] = new HoistModule(5120, 15010);
            state.Modules[DestinationAddress.Master_Comm_Module] = new HoistModule(6040, 16010);
            state.EeParameters[LiftType1] = 2;
            state.EeParameters[LiftType2] = state.SwlKg;
            state.EeParameters[LiftType3] = 110;
            state.EeParameters[LiftType4] = 11100;
            state.EeParameters[LiftType5] = 1;
            state.EeParameters[TurboBoost] = 100;
            state.EeParameters[TurnoffCharge] = state.StandbyTimeS;
            state.EeParameters[SpeedActive] = 1; // of Speed1..3, Speed1 (mm/s) is in use
            state.EeParameters[Speed1] = 45;
            (state.EeParameters[WattStartTurbo], state.EeParameters[WattEndTurbo], state.EeParameters[HoistType]) = (150, 250, 500);
            state.EeParameters[0x0038] = 8800; // days since the statistics were reset (counted from 2000-01-01)
            return state;
        }
    }
}
