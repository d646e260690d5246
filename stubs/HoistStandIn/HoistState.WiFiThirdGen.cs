// Stand-in for the hoist (a device that cannot be had here): what the ThirdGen communication module keeps while a Wi-Fi
// configuration string is written in chunks. The configuration itself is in HoistState.WiFi.cs, shared with the MPC.
using System.Collections.Generic;

namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The chunks of a configuration string being written, by its message type.</summary>
        internal Dictionary<byte, byte[]> WiFiThirdGenChunks { get; } = new Dictionary<byte, byte[]>();
    }
}
