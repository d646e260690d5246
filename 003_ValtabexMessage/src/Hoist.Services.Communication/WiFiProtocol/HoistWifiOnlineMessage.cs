using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// Used when connection is confirm established from the wifi module.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiOnlineMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiOnlineMessage"/> class.
        /// </summary>
        private HoistWifiOnlineMessage()
            : base(HoistMessageOpCode.WifiConnectionOk)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiOnlineMessage"/> class.
        /// </summary>
        /// <param name="protocolVersion">
        /// The protocol version.
        /// </param>
        private HoistWifiOnlineMessage(int protocolVersion)
            : base(HoistMessageOpCode.WifiConnectionOk)
        {
            this.ProtocolVersion = protocolVersion;
        }

        /// <summary>
        /// Gets the protocol version.
        /// </summary>
        public int ProtocolVersion { get; private set; }

        /// <summary>
        /// Parses the message bytes into an WifiOnline object.
        /// </summary>
        /// <param name="messageBytes">
        /// The message bytes.
        /// </param>
        /// <returns>
        /// An WifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> messageBytes)
        {
            List<byte> messageBytesList = messageBytes as List<byte> ?? messageBytes.ToList();
            try
            {
                string versionString = new ByteArrayParser(messageBytesList).GetString();

                int version = 0;
                int.TryParse(versionString, out version);
                return new HoistWifiOnlineMessage(version);
            }
            catch (ArgumentOutOfRangeException)
            {
                return new HoistWifiOnlineMessage();
            }
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            return new ByteArrayCreator(this.OpCode).AddInt(this.ProtocolVersion).CreateMessage();
        }
    }
}
