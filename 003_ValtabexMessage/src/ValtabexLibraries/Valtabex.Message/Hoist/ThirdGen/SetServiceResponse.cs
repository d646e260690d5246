/*
 * Builds or parses a response carrying two 32-bit service-date values. The outbound constructor
 * writes the last date, then the next date, as double words after the message type and then
 * finalizes the telegram. The inbound constructor reads them back from received bytes in that same
 * order, so both paths must keep it matched.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetServiceResponse : Message
    {
        public SetServiceResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint lastServiceDate, uint nextserviceDate) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SERVICE);
            // Write order defines the wire layout: last service date first, next service date
            // second.
            creator.AddDoubleWord(lastServiceDate);
            LastServiceDate = lastServiceDate;
            creator.AddDoubleWord(nextserviceDate);
            NextServiceDate = nextserviceDate;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetServiceResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // Reads sequentially: the first double word becomes LastServiceDate and the second
            // NextServiceDate, mirroring the writes above.
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            LastServiceDate = consumer.GetDoubleWord();
            NextServiceDate = consumer.GetDoubleWord();
        }

        public uint LastServiceDate { get; private set; }
        public uint NextServiceDate { get; private set; }
    }
}
