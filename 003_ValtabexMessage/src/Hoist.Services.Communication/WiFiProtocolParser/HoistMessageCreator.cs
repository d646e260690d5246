using Valtabex.Message.WiFiProtocol;
using System;

namespace Valtabex.Message.WiFiProtocolParser
{
    /// <summary>
    /// The hoist message creator.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public static class HoistMessageCreator
    {
        /// <summary>
        /// Returns a byte array to be send to the server.
        /// </summary>
        /// <param name="hoistWifiMessage">
        /// The hoist message.
        /// </param>
        /// <returns>
        /// A byte array that represents a byte message to be send to the server.
        /// </returns>
        public static byte[] CreateHoistMessage(HoistWifiMessage hoistWifiMessage)
        {
            return hoistWifiMessage.CreateMessage();
        }
    }
}
