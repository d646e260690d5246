using Valtabex.Message.Enums;
using System;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi identification message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestIdentification : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestIdentification"/> class.
        /// </summary>
        public HoistWifiRequestIdentification()
            : base(HoistMessageOpCode.WifiHoistIdentification)
        {
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiRequestIdentification object.
        /// </summary>
        /// <returns>
        /// An WifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage()
        {
            return new HoistWifiRequestIdentification();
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
