// Stand-in for the hoist (a device that cannot be had here): the state of the hoist updates / configure tab
// and the scale calibration: the MPC settings that HoistState.cs does not hold, the program the bootloader received per
// board, and the scale's legal-metrology state.
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The last MPC Set* request per setting (the name between Set/Get and Message); a Get* reads it back.</summary>
        public Dictionary<string, Message> MpcSettings { get; } = new Dictionary<string, Message>();

        /// <summary>The MPC WiFi configuration string a configuration also reads (the others stand in HoistState.WiFi.cs).</summary>
        public string WiFiPrivateKeyPassword { get; set; } = string.Empty;

        /// <summary>The program bytes each board's bootloader received, by address.</summary>
        public Dictionary<DestinationAddress, SortedDictionary<int, byte>> Programs { get; } = new Dictionary<DestinationAddress, SortedDictionary<int, byte>>();

        // Scale (legal metrology): unlocked with the PIN; each unlock counts up the change counter.
        public uint ScalePin { get; set; } = 0x98A;
        public bool ScaleLocked { get; set; } = true;
        public byte ScaleChangeCounter { get; set; } = 3;
        public ushort ScaleId { get; set; } = 4711;
        public float ScaleLocalGravity { get; set; } = 9.815f;
        /// <summary>What lies on the scale now (grams); the measurement reads it.</summary>
        public int ScaleWeightG { get; set; }
        public float ScaleCalibrationGravity { get; set; }
        public ushort ScaleCapacityKg { get; set; }
        public ScalePosition ScalePosition { get; set; } = ScalePosition.ScalePositionSingle;
        public uint? ScaleZeroLoadG { get; set; }
        public uint? ScaleGainLoadG { get; set; }
        /// <summary>The load cells' grams per ADC count: the gain a calibration with the loads it names finds (its zero offset is
        /// minus the weight of the count the scale's board reads, RawAdc, with the hook empty).</summary>
        public float ScaleGramsPerCount { get; set; } = 0.05f;
    }
}
