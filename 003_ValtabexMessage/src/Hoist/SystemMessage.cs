/*
 * Builds a restart telegram whose payload is a single byte naming the requested system action,
 * given either as a SystemAction or as a raw byte.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class SystemMessage : Message
    {
        public byte Type { get; }

        /// <summary>
        /// Casts the enum to its byte value and defers to the byte overload, so both paths yield an
        /// identical payload.
        /// </summary>
        public SystemMessage(DestinationAddress destination, SourceAddress sourceAddress, SystemAction type)
            :this(destination, sourceAddress, (byte)type)
        {
        }

        public SystemMessage(DestinationAddress destination, SourceAddress sourceAddress, byte type)
            : base(destination, sourceAddress)
        {
            Type = type;

            // The action byte is written directly rather than through a DataArrayCreator, unlike
            // the other messages here.
            DataBytes = new byte[] { type };

            TelegramType = TelegramType.Restart;
            CreateMessage();
        }

        public override string ToString()
        {
            return string.Format("{0}, SystemMessage: {1}", base.ToString(), Type);
        }
    }
}
