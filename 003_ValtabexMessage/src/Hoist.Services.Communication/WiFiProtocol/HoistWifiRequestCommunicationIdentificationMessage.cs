using Valtabex.Message.Enums;
using System;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi get communication identification message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestCommunicationIdentificationMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestCommunicationIdentificationMessage"/> class.
        /// </summary>
        public HoistWifiRequestCommunicationIdentificationMessage()
            : base(HoistMessageOpCode.WifiCommunicationIdentification)
        {
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiRequestCommunicationIdentificationMessage object.
        /// </summary>
        /// <returns>
        /// An HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage()
        {
            return new HoistWifiRequestCommunicationIdentificationMessage();
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            return new ByteArrayCreator(this.OpCode).CreateMessage();
        }
    }
}
