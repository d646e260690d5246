/*
 * Builds and parses a MESS_POPUP_EX request carrying a popup index byte, an address byte and a
 * 16-bit error code. It declares defaults of three attempts and 1000 ms, with PopupExResponse as
 * the expected reply type. The building constructor appends the index, the address and then the
 * error code as a word, and calls CreateMessage. The parsing constructor reads the fields back in
 * the same sequence, so the field order is shared by both.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PopupExMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PopupExResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PopupExMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte popupIndex,
            byte address, ushort errorCode) : this(
            destinationAddress, popupIndex, address, errorCode)
        {
            // Set after the chained constructor has already run CreateMessage.
            SourceAddress = sourceAddress;
        }

        public PopupExMessage(DestinationAddress destinationAddress, byte popupIndex, byte address,
            ushort errorCode) : base(destinationAddress)
        {
            // Fields are written in the order index, address, error code; GetByte, GetByte,
            // GetWord in the parsing constructor mirror this.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POPUP_EX);

            dataArrayCreator.AddByte(popupIndex);
            PopupIndex = popupIndex;

            dataArrayCreator.AddByte(address);
            Address = address;

            // The error code is the only ushort field, so it is written with AddWord rather than
            // AddByte and read back with GetWord.
            dataArrayCreator.AddWord(errorCode);
            ErrorCode = errorCode;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PopupExMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            PopupIndex = dataArrayConsumer.GetByte();
            Address = dataArrayConsumer.GetByte();
            ErrorCode = dataArrayConsumer.GetWord();
        }

        public byte PopupIndex { get; private set; }
        public byte Address { get; private set; }
        public ushort ErrorCode { get; private set; }

        public override string ToString() =>
            $"{base.ToString()}, PopupIndex: {PopupIndex}, Address: {Address}, ErrorCode: {ErrorCode}";
    }
}
