namespace Valtabex.Core.Model
{
    using System.Net;

    /// <summary>
    /// Class containing the Network information known to the Hoist
    /// </summary>
    public class HoistIPStatus
        {
            /*******************************************************************************
        *  INTERNAL VARIABLES
        *******************************************************************************/
        #region INTERNAL VARIABLES

        private static readonly IPAddress DefaultIpAddress = new IPAddress(new byte[4]);
        private static readonly bool DefaultConnectedToWiFiStatus = false;
        private static readonly bool DefaultConnectedToInternetStatus = false;
        private static readonly bool DefaultConnectedToCloudStatus = false;
        #endregion


        /*******************************************************************************
         *  CONSTRUCTORS
         *******************************************************************************/
        #region CONSTRUCTORS
        /// <summary>
        /// Constructor for object containing the Hoist Network Info.
        /// </summary>
        /// <param name="hoistIPAddress">Ip address of the hoist</param>
        /// <param name="subnet">Subnet being used by the Hoist</param>
        /// <param name="gatewayAddress">Gateway IP being used by the Hoist</param>
        /// <param name="DNSAddress">DNS IP being used by the Hoist</param>
        /// <param name="connectedToWiFi">Whether the hoist is connected to the Wifi or not</param>
        /// <param name="connectedToInternet">Whether the hoist is connected to the Internet or not</param>
        /// <param name="connectedToCloud">Whether the hoist is connected to the cloud or not</param>
        public HoistIPStatus(IPAddress hoistIPAddress,
                             IPAddress subnet,
                             IPAddress gatewayAddress,
                             IPAddress DNSAddress,
                             bool connectedToWiFi,
                             bool connectedToInternet,
                             bool connectedToCloud)
        {
            HoistIpAddress = hoistIPAddress;
            Subnet = subnet;
            GatewayAddress = gatewayAddress;
            DnsAddress = DNSAddress;
            ConnectedToWiFi = connectedToWiFi;
            ConnectedToInternet = connectedToInternet;
            ConnectedToCloud = connectedToCloud;
        }
        #endregion

        /*******************************************************************************
         *  PROPERTIES
         *******************************************************************************/
        #region PROPERTIES

        /// <summary>
        /// Gets the used IP address used by the hoist
        /// </summary>
        public IPAddress HoistIpAddress { get; }

        /// <summary>
        /// Gets the Subnet being used by the hoist
        /// </summary>
        public IPAddress Subnet { get; }

        /// <summary>
        /// Gets the Gateway being used by the hoist
        /// </summary>
        public IPAddress GatewayAddress { get; }

        /// <summary>
        /// Gets the DNS used by the hoist
        /// </summary>
        public IPAddress DnsAddress { get; }

        /// <summary>
        /// Gets the Wi-Fi connection status for the Hoist
        /// </summary>
        public bool ConnectedToWiFi { get; }

        /// <summary>
        /// Gets the Internet connection status for the Hoist
        /// </summary>
        public bool ConnectedToInternet { get; }

        /// <summary>
        /// Gets the Cloud connection status for the Hoist
        /// </summary>
        public bool ConnectedToCloud { get; }
        #endregion

        /// <summary>
        /// Checks to whether a HoistIPStatus Class is in the Default state or not
        /// </summary>
        /// <returns>In Default state: true</returns>
        /// <returns>In any other state: false</returns>
        public bool AreDefaults()
        {
            if (HoistIpAddress.Equals(DefaultIpAddress) &&
               HoistIpAddress.Equals(DefaultIpAddress) &&
               Subnet.Equals(DefaultIpAddress) &&
               GatewayAddress.Equals(DefaultIpAddress) &&
               DnsAddress.Equals(DefaultIpAddress))
            {
                if (ConnectedToWiFi.Equals(DefaultConnectedToWiFiStatus))
                {
                    if (ConnectedToInternet.Equals(DefaultConnectedToInternetStatus))
                        return ConnectedToCloud.Equals(DefaultConnectedToCloudStatus);
                }
            }

            return false;
        }

        /// <summary>
        /// Converts a Hoist IP Config object to string
        /// </summary>
        /// <returns>The Hoist IP Status object as a string</returns>
        public override string ToString()
        {
            return $"WiFi IP status; IsRead: " +
                   $"Hoist: {HoistIpAddress}; " +
                   $"Subnet: {Subnet}; " +
                   $"Gateway: {GatewayAddress}; " +
                   $"DNS: {DnsAddress}; " +
                   $"Connected To WiFi: {ConnectedToWiFi}; " +
                   $"Connected To Internet: {ConnectedToInternet}; " +
                   $"Connected To Cloud: {ConnectedToCloud}; " +
                   $"Defaults: {AreDefaults()};";
        }
    }

}
