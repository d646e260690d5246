using Valtabex.Message.Enums;
using System;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The base class of HoistWifiMessage.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public abstract class HoistWifiMessage
    {
        /// <summary>
        /// The unix time offset.
        /// </summary>
        protected const int UnixTimeOffset = 946684800;

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiMessage"/> class.
        /// </summary>
        /// <param name="opCode">
        /// The opCode.
        /// </param>
        protected HoistWifiMessage(HoistMessageOpCode opCode)
        {
            this.OpCode = opCode;
        }

        /// <summary>
        /// Gets the opCode of the WifiMessage.
        /// </summary>
        public HoistMessageOpCode OpCode { get; private set; }

        /// <summary>
        /// The create message.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal abstract byte[] CreateMessage();
    }
}
