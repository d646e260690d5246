using Valtabex.Message.Enums;
using System;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// This is a hoist wifi get clm log status message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestClmLogStatusMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestClmLogStatusMessage"/> class.
        /// </summary>
        public HoistWifiRequestClmLogStatusMessage()
            : base(HoistMessageOpCode.WifiClmLogStatus)
        {
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiRequestClmLogStatusMessage object.
        /// </summary>
        /// <returns>
        /// An HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage()
        {
            return new HoistWifiRequestClmLogStatusMessage();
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
