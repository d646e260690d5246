/*
 * Defines a status request and its response telegram, both built on the NormalStatusMessage type
 * and told apart by TelegramType Normal versus Response. Each class has a building constructor
 * that fills a DataArrayCreator and then calls CreateMessage, and a parsing constructor that takes
 * received bytes without calling it. The response's two constructors must write and read its six
 * fields in the same order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StatusMessage : Message
    {
        public StatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dc = new DataArrayCreator(MessageType.NormalStatusMessage);
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public StatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
        }
    }

    public class StatusMessageResponse : Message
    {
        public StatusMessageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            uint errorMaskHoist,
            uint errorMaskComm,
            ushort strapCommTimeOut,
            ushort commTimeOut,
            byte strapCommState,
            byte commState): base(destinationAddress, sourceAddress)
        {
            // The six fields append 14 bytes to whatever the creator starts with: 4 and 4 for the
            // two uint masks, 2 and 2 for the ushort timeouts, 1 and 1 for the byte states.
            var dc = new DataArrayCreator(MessageType.NormalStatusMessage);
            dc.AddDoubleWord(errorMaskHoist);
            ErrorMaskHoist = errorMaskHoist;
            dc.AddDoubleWord(errorMaskComm);
            ErrorMaskComm = errorMaskComm;
            dc.AddWord(strapCommTimeOut);
            StrapCommTimeOut = strapCommTimeOut;
            dc.AddWord(commTimeOut);
            CommTimeOut = commTimeOut;
            dc.AddByte(strapCommState);
            StrapCommState = strapCommState;
            dc.AddByte(commState);
            CommState = commState;
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public StatusMessageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            // Only a List<byte> argument is kept here; any other sequence type leaves DataBytes
            // null before the consumer below is given it.
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            // Reads follow the Add calls of the building constructor field by field; reordering
            // either side shifts every later value, so swapping the two mask lines would swap
            // ErrorMaskHoist and ErrorMaskComm.
            ErrorMaskHoist = dc.GetDoubleWord();
            ErrorMaskComm = dc.GetDoubleWord();
            StrapCommTimeOut = dc.GetWord();
            CommTimeOut = dc.GetWord();
            StrapCommState = dc.GetByte();
            CommState = dc.GetByte();
        }

        public uint ErrorMaskHoist { get; private set; }

        public uint ErrorMaskComm { get; private set; }

        public ushort StrapCommTimeOut { get; private set; }

        public ushort CommTimeOut { get; private set; }

        public byte StrapCommState { get; private set; }

        public byte CommState { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, ErrorMaskHoist: {1}, ErrorMaskComm: {2}, StrapCommTimeOut: {3}, CommTimeOut: {4}, StrapCommState: {5}, CommState: {6}", base.ToString(), ErrorMaskHoist, ErrorMaskComm, StrapCommTimeOut, CommTimeOut, StrapCommState, CommState);
        }
    }
}
