/*
 * Carries a port and a bit as two bytes, Port then Bit, appended to a DataArrayCreator tagged
 * MESSAGE_MESS_TM_SET and sent as a Normal telegram through CreateMessage. Parsing reads them back
 * in the same order with two GetByte calls.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TmSetMessage : Message
    {
        public byte Port { get; private set; }
        public byte Bit { get; private set; }

        public TmSetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte port, byte bit)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TM_SET);

            // Each property is set just before its byte is appended, so the two bytes go out in
            // the order Port, Bit.
            Port = port;
            arrayCreator.AddByte(Port);
            Bit = bit;
            arrayCreator.AddByte(Bit);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TmSetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // Port must be read before Bit, matching the write order. Swapping the reads would
            // silently turn Port 2, Bit 5 into Port 5, Bit 2.
            Port = arrayConsumer.GetByte();
            Bit = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            return string.Format("{0}, Port: {1}, Bit: {2}", base.ToString(), Port, Bit);
        }
    }
}
