// Stand-in for the hoist (a device that cannot be had here): the data the stand-in answers from.
// Plain values with defaults per generation; the stand-in's answers read them and Set* requests change them.
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;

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
        /// digits 3-5, production date (yyyyMMdd), serial number digits 6-10 (serial padded to 10 digits).</summary>
        public string SoftwareLabel
        {
            get
            {
                var serial = SerialNumber.ToString().PadLeft(10, '0');
                return ProductNumber.ToString().PadLeft(8, '0') + serial.Substring(2, 3) + ProductionDate.ToString("yyyyMMdd") + serial.Substring(5);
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
        public bool WiFiEnabled { get; set; }
        public bool ClmEnabled { get; set; }
        public bool TrainerEnabled { get; set; }
        public ushort TrainerMaxTrainingTimeS { get; set; } = 600;
        public ScaleType ScaleType { get; set; } = ScaleType.SCALE_TYPE_NONE;
        public bool HorizontalEnabled { get; set; }
        public byte HorizontalSpeedPct { get; set; } = 100;
        public byte HorizontalNumberOfMotors { get; set; } = 1;
        /// <summary>Expiry of the paid features (UNIX time); 0 = none.</summary>
        public uint FeatureExpirationDate { get; set; }

        // ThirdGen
        /// <summary>The motorsafety's EEPROM parameters by number (MotorsafetyParameter in Core).</summary>
        public Dictionary<ushort, ushort> EeParameters { get; } = new Dictionary<ushort, ushort>();
        /// <summary>The system ID the motorsafeties hold: the OR of the SystemId masks of the modules (SystemId in Core).</summary>
        public int SystemId { get; set; }

        // Use data
        public Dictionary<ushort, uint> Counters { get; } = new Dictionary<ushort, uint>();
        public List<ushort> Errors { get; } = new List<ushort>();
        public List<string> Logs { get; } = new List<string>();

        // ThirdGen motorsafety parameter numbers (MotorsafetyParameter in Core).
        public const ushort TurboBoost = 0x0010, LiftType1 = 0x0034, LiftType2 = 0x0035, LiftType3 = 0x0036, LiftType4 = 0x0037, LiftType5 = 0x0047;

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

        /// <summary>A simple-controller hoist (ScBathroom), protocol 2.0.0.</summary>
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
            };
            state.Modules[DestinationAddress.SimpleController] = new HoistModule(2010);
            return state;
        }

        /// <summary>A ThirdGen GH1 ceiling hoist (one strap, one motor) with a V2 hand control and a communication
        /// module for WiFi, scale, CLM and trainer: LiftType1 2 (GH1), LiftType3 110, LiftType4 11100, LiftType5 1.</summary>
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
            state.EeParameters[LiftType2] = 0;
            state.EeParameters[LiftType3] = 110;
            state.EeParameters[LiftType4] = 11100;
            state.EeParameters[LiftType5] = 1;
            state.EeParameters[TurboBoost] = 100;
            state.EeParameters[0x0038] = 8800; // days since the statistics were reset (counted from 2000-01-01)
            return state;
        }
    }
}
