namespace Valtabex.Core.Model
{
    using System.Net.NetworkInformation;
    using Valtabex.Message.Enums;

    /// <summary>
    /// Class containing the Wi-Fi AP with requested access
    /// </summary>
    public class FoundNetworkInfo
        {
            /*******************************************************************************
         *  INTERNAL VARIABLES
        *******************************************************************************/
        #region INTERNAL VARIABLES

        private const int DefaultRssiValue = -255;
        /// <summary>
        /// Sentinel values marking an entry with no real data. AreDefaults returns true only when
        /// all five properties equal these at once, so a single matching value is not enough.
        /// </summary>
        private const SecurityMode DefaultSecurityMode = SecurityMode.Unknown;
        private const byte DefaultChannelValue = 255;
        /// <summary>
        /// Held as int and cast to WifiBand in AreDefaults, so the match is by numeric value.
        /// </summary>
        private const int DefaultBandValue = 255;
        /// <summary>
        /// Compared with PhysicalAddress.ToString(), which prints the bytes as uppercase hex with
        /// no separators. Six zero bytes give this string.
        /// </summary>
        private const string DefaultMacAddressValue = "000000000000";

        #endregion


        /*******************************************************************************
         *  CONSTRUCTORS
         *******************************************************************************/
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor for object containing the Wi-Fi AP with requested access
        /// </summary>
        /// <param name="RSSIValue">The RSSI value</param>
        /// <param name="securityMode">The type of security implemented by the AP</param>
        /// <param name="wifiBand">The wifi band in use</param>
        /// <param name="channel">The channel on which the Wi-Fi is broadcasting</param>
        /// <param name="APMACAddress">The MacAddress of the AP</param>
        public FoundNetworkInfo(int RSSIValue,
                                SecurityMode securityMode,
                                WifiBand wifiBand,
                                byte channel,
                                PhysicalAddress APMACAddress)
        {
            // Nothing is checked and no defaults are filled in. A default-state instance arises
            // only when the caller passes every sentinel value itself, and the get-only properties
            // never change afterwards.
            RssiValue = RSSIValue;
            SecurityMode = securityMode;
            Band = wifiBand;
            Channel = channel;
            ApMacAddress = APMACAddress;
        }
        #endregion

        /*******************************************************************************
         *  PROPERTIES
         *******************************************************************************/
        #region PROPERTIES

        /// <summary>
        /// Gets the RSSI value of the WiFi AP
        /// </summary>
        public int RssiValue { get; }

        /// <summary>
        /// Gets the securitymode of the Wi-Fi AP
        /// </summary>
        public SecurityMode SecurityMode { get; }

        /// <summary>
        /// Gets the band of the Wi-FI
        /// </summary>
        public WifiBand Band { get; }

        /// <summary>
        /// Gets the Wi-Fi AP channel
        /// </summary>
        public byte Channel { get; }

        /// <summary>
        /// Gets the MAC address of the Wi-Fi AP
        /// </summary>
        public PhysicalAddress ApMacAddress { get; }
        #endregion

        /// <summary>
        /// Checks to whether a Found Network Info is in the Default state or not
        /// </summary>
        /// <returns>In Default state: true; In any other state: false</returns>
        public bool AreDefaults()
        {
            // ApMacAddress.ToString() is called here, so a null address throws
            // NullReferenceException in this method and also in ToString below.
            return RssiValue == DefaultRssiValue &&
                   SecurityMode == DefaultSecurityMode &&
                   Band == (WifiBand)DefaultBandValue &&
                   Channel == DefaultChannelValue &&
                   string.Equals(ApMacAddress.ToString(), DefaultMacAddressValue);
        }

        /// <summary>
        /// Converts a NetworkInfo object to string
        /// </summary>
        /// <returns>The NetworkInfo object as a string</returns>
        public override string ToString()
        {
            return $"WiFi found network info; IsRead: " +
                   $"RSSI: {RssiValue}; " +
                   $"Security: {SecurityMode}; " +
                   $"Band: {Band}; " +
                   $"Channel: {Channel}; " +
                   $"AP MAC: {ApMacAddress}; " +
                   $"Defaults: {AreDefaults()};";

        }
    }

}
