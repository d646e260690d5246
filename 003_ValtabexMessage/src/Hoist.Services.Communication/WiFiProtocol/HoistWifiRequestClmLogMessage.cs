using Valtabex.Message.Enums;
using System;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi next clm log item message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestClmLogMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestClmLogMessage"/> class.
        /// </summary>
        public HoistWifiRequestClmLogMessage()
            : base(HoistMessageOpCode.WifiNextClmLogItem)
        {
        }

        /// <summary>
        /// Parses the message bytes into an WifiOnline object.
        /// </summary>
        /// <returns>
        /// A HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage()
        {
            return new HoistWifiRequestClmLogMessage();
        }

        /// <summary>
        /// Creates a byte representation from the message protocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the message protocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            return new ByteArrayCreator(this.OpCode).CreateMessage();
        }
    }
}
