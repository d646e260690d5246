/*
 * Builds and parses a MESS_POPUP request whose only field is a popup index byte. It declares
 * defaults of three attempts and 1000 ms, with PopupResponse as the expected reply type. The
 * building constructor writes the index and calls CreateMessage, and the parsing constructor reads
 * that single byte back as PopupIndex.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PopupMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PopupResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PopupMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte popupIndex) :
            this(destinationAddress, popupIndex)
        {
            // The chained constructor has already built the message when this assignment runs.
            SourceAddress = sourceAddress;
        }

        public PopupMessage(DestinationAddress destinationAddress, byte popupIndex) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POPUP);

            // The popup index is the sole payload byte after whatever the creator adds for the
            // message type.
            dataArrayCreator.AddByte(popupIndex);
            PopupIndex = popupIndex;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PopupMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            // Only one byte is consumed; any further bytes in DataBytes are left unread.
            PopupIndex = dataArrayConsumer.GetByte();
        }

        public byte PopupIndex { get; private set; }

        public override string ToString() => $"{base.ToString()}, PopupIndex: {PopupIndex}";
    }
}
