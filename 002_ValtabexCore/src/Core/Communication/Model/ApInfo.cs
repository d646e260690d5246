using System.Net.NetworkInformation;

namespace Valtabex.Core.Model
{
    /// <summary>
    /// Read-only class for wrapping info about found wireless access points.
    /// </summary>
    public struct ApInfo
    {
        /// <summary>
        /// The Bssid is an addres that identifies a basestation or wireless router, that information is transmitted
        /// in the beacon frames.
        /// </summary>
        public PhysicalAddress Bssid;
        /// <summary>
        /// The RSSI signal strength usually ranges in the [-100,-20] dBm interval.
        /// </summary>
        public sbyte SignalStrength;

        public ApInfo(PhysicalAddress bssid, sbyte signalStrength)
        {
            Bssid = bssid;
            SignalStrength = signalStrength;
        }
    }
}
