using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Base of the WiFi telegrams.
    /// </summary>
    [DataContract]
    public abstract class WifiMessage : Hoist.Message
    {
        private const byte LengthMask = 0x1F;

        protected WifiMessage()
        {
        }

        protected WifiMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
        }

        /// <summary>
        /// The length of the data block, held in the low bits (4-0) of the control byte.
        /// </summary>
        public static int MessageLength(byte controlByte) => controlByte & LengthMask;
    }
}
