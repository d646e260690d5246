namespace Valtabex.Core.Model
{
    using Valtabex.Message.Enums;

    /// <summary>
    /// Class containing the WiFi Status of the Hoist
    /// </summary>
    public class HoistWiFiStatus
    {
        /*******************************************************************************
        *  CONSTRUCTORS
        *******************************************************************************/
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor for object containing the Hoist WiFi status.
        /// </summary>
        /// <param name="wifiState">Current WiFi state of the hoist</param>
        /// <param name="wirelessEvent">Current wireless error of the hoist</param>
        /// <param name="apConnected">Whether the hoist is connected to the AP</param>
        /// <param name="apHasBeenConnected">Whether the hoist has been connected to the AP</param>
        /// <param name="ntpSyncSucceeded">Whether the hoist is connected to the Internet</param>
        /// <param name="ntpSyncHasSucceeded">Whether the hoist has been connected to the Internet</param>
        /// <param name="cloudConnected">Whether the hoist is connected to the cloud</param>
        /// <param name="cloudHasBeenConnected">Whether the hoist has been connected to the cloud</param>
        public HoistWiFiStatus( WifiState wifiState,
                                WirelessEvent wirelessEvent,
                                bool apConnected,
                                bool apHasBeenConnected,
                                bool ntpSyncSucceeded,
                                bool ntpSyncHasSucceeded,
                                bool cloudConnected,
                                bool cloudHasBeenConnected)
        {
            WifiState = wifiState;
            WirelessEvent = wirelessEvent;
            ApConnected = apConnected;
            ApHasBeenConnected = apHasBeenConnected;
            NtpSyncSucceeded = ntpSyncSucceeded;
            NtpSyncHasSucceeded = ntpSyncHasSucceeded;
            CloudConnected = cloudConnected;
            CloudHasBeenConnected = cloudHasBeenConnected;
        }
        #endregion

        /*******************************************************************************
        *  PROPERTIES
        *******************************************************************************/
        #region PROPERTIES


        public WifiState WifiState { get; }

        public WirelessEvent WirelessEvent { get; }

        public bool ApConnected { get; }

        public bool ApHasBeenConnected { get; }

        public bool NtpSyncSucceeded { get; }

        public bool NtpSyncHasSucceeded { get; }

        public bool CloudConnected { get; }

        public bool CloudHasBeenConnected { get; }

        #endregion

        public override string ToString()
        {
            return $"WiFi status:" +
                   $"Current state: {WifiState}" +
                   $"Current error: {WirelessEvent}" +
                   $"Connected to AP: {ApConnected}" +
                   $"Has been connected to AP: {ApHasBeenConnected}" +
                   $"Connected To Internet: {NtpSyncSucceeded}" +
                   $"Has been connected To Internet: {NtpSyncHasSucceeded}" +
                   $"Connected to Cloud: {CloudConnected}" +
                   $"Has been connected to Cloud: {CloudHasBeenConnected}";

        }
    }

}
