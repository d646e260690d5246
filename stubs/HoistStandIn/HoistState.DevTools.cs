// Stand-in for the hoist: the state the developer tools read (the raw ADC counts of the load cells, per board).
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The raw counts of load cell 1 and 2 (RawAdcResponse.Adc1, Adc2) each board's ADC reads, by its address:
        /// the MPC, the ThirdGen motorsafety and communication module (the scale's); a board not listed has no load cell ADC.</summary>
        public Dictionary<DestinationAddress, (int Adc1, int Adc2)> RawAdc { get; } = new Dictionary<DestinationAddress, (int Adc1, int Adc2)>
        {
            { DestinationAddress.Mpc_Leader, (98000, -31000) },
            { DestinationAddress.Master_MS1, (125000, -42000) },
            { DestinationAddress.Master_Comm_Module, (87000, 12000) },
        };
    }
}
