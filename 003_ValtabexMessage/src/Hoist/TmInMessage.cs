/*
 * Carries one port number as a single byte under MESSAGE_MESS_TM_IN in a Normal telegram.
 * TmInResponse carries its Value byte under the same tag as a Response telegram. Parsing reads the
 * port byte back with GetByte and does not call CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TmInMessage : Message
    {
        public byte Port { get; private set; }

        public TmInMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte port)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TM_IN);

            // Port is stored first, so the appended byte always equals the property.
            Port = port;
            arrayCreator.AddByte(Port);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TmInMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // This single GetByte mirrors the single AddByte, and every value from 0 to 255 is
            // accepted.
            Port = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            return string.Format("{0}, Port: {1}", base.ToString(), Port);
        }
    }
}
