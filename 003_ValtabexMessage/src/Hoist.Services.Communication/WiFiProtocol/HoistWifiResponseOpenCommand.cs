using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi open command message class.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiResponseOpenCommand : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiResponseOpenCommand"/> class.
        /// </summary>
        private HoistWifiResponseOpenCommand()
            : base(HoistMessageOpCode.WifiOpenCommand)
        {
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiResponseOpenCommand object.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// An HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> message)
        {
            return new HoistWifiResponseOpenCommand();
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            ByteArrayCreator byteArrayCreator = new ByteArrayCreator(this.OpCode);

            return byteArrayCreator.CreateMessage();
        }
    }
}
