using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The class that represents a get clmlog after index message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestClmLogIndexMessage : HoistWifiMessage
    {
        /// <summary>
        /// The log index.
        /// </summary>
        private readonly int logIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiMessage"/> class.
        /// </summary>
        /// <param name="logIndex">
        /// The log index to get clm logs after.
        /// </param>
        public HoistWifiRequestClmLogIndexMessage(int logIndex)
            : base(HoistMessageOpCode.WifiRequestClmLog)
        {
            this.logIndex = logIndex;
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiRequestClmLog object.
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
            ByteArrayParser byteArrayParser = new ByteArrayParser(message);

            return new HoistWifiRequestClmLogIndexMessage(byteArrayParser.GetInt());
        }

        /// <summary>
        /// Creates a byte representation from the message protocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the message protocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            return new ByteArrayCreator(HoistMessageOpCode.WifiRequestClmLog).AddInt(this.logIndex).CreateMessage();
        }
    }
}
