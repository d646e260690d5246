using Valtabex.Message.Enums;
using Valtabex.Message.WifiModuleParser;
using System;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// Represents the HoistWifiRequestCloseConnection message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestCloseConnection : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestCloseConnection"/> class.
        /// </summary>
        public HoistWifiRequestCloseConnection()
            : base(HoistMessageOpCode.WifiCloseCommand)
        {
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
