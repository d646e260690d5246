/*
 * Carries a hoist status response made of two error masks, two timeouts and two state bytes. The
 * first constructor packs the six values into the payload in a fixed order and builds the telegram
 * with CreateMessage. The second constructor takes received data bytes and reads the same six
 * values back in the same order, without calling CreateMessage. ToString adds all six values to
 * the base description.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System.Collections.Generic;
    using static System.String;
    using Enums;
    using HoistParser;

    public class StatusMessageResponse : Message
    {
        public StatusMessageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint errorMaskHoist, uint errorMaskComm, ushort strapCommTimeOut, ushort commTimeOut, byte strapCommState, byte commState)
            : base(destinationAddress, sourceAddress)
        {
            // Each value is appended and then kept as a property. The append order (hoist mask,
            // comm mask, strap timeout, comm timeout, strap state, comm state) is the layout that
            // the parsing constructor expects.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STATUS);
            dataArrayCreator.AddDoubleWord(errorMaskHoist);
            ErrorMaskHoist = errorMaskHoist;
            dataArrayCreator.AddDoubleWord(errorMaskComm);
            ErrorMaskComm = errorMaskComm;
            dataArrayCreator.AddWord(strapCommTimeOut);
            StrapCommTimeOut = strapCommTimeOut;
            dataArrayCreator.AddWord(commTimeOut);
            CommTimeOut = commTimeOut;
            dataArrayCreator.AddByte(strapCommState);
            StrapCommState = strapCommState;
            dataArrayCreator.AddByte(commState);
            CommState = commState;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public StatusMessageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Callers must pass a List<byte>, because any other IEnumerable makes the as-cast
            // yield null, and that null is handed straight to the consumer.
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);
            // The reads must follow the exact order used when building, since swapping any two
            // would assign bytes to the wrong fields.
            ErrorMaskHoist = consumer.GetDoubleWord();
            ErrorMaskComm = consumer.GetDoubleWord();
            StrapCommTimeOut = consumer.GetWord();
            CommTimeOut = consumer.GetWord();
            StrapCommState = consumer.GetByte();
            CommState = consumer.GetByte();
        }

        public uint ErrorMaskHoist { get; private set; }
        public uint ErrorMaskComm { get; private set; }
        public ushort StrapCommTimeOut { get; private set; }
        public ushort CommTimeOut { get; private set; }
        public byte StrapCommState { get; private set; }
        public byte CommState { get; private set; }

        public override string ToString()
        {
            return Format("{0}, ErrorMaskHoist: {1}, ErrorMaskComm: {2}, StrapCommTimeOut: {3}, CommTimeOut: {4}, StrapCommState: {5}, CommState: {6}",
                base.ToString(), ErrorMaskHoist, ErrorMaskComm, StrapCommTimeOut, CommTimeOut, StrapCommState, CommState);
        }
    }
}
