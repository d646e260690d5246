/*
 * Defines the weighing request and its response. Neither adds anything to its DataArrayCreator
 * beyond the weighing message type. WeighingMessage declares 3 default attempts, a 1000 ms default
 * time and WeighingResponse as its expected reply. Each class can be built, taking the creator's
 * bytes and calling CreateMessage, or wrapped around received bytes without decoding them.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class WeighingMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(WeighingResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public WeighingMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) :
            this(destinationAddress)
        {
            // This is assigned after the chained constructor has already run CreateMessage.
            SourceAddress = sourceAddress;
        }

        public WeighingMessage(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            var data = new DataArrayCreator(MessageType.MESS_WEIGHING);
            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public WeighingMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // Received bytes are kept as they are; the as cast yields null for any sequence that
            // is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
        }
    }

    public class WeighingResponse : Message
    {
        public WeighingResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) :
            base(destinationAddress, sourceAddress)
        {
            var data = new DataArrayCreator(MessageType.MESS_WEIGHING);
            // No fields are added, so the creator's bytes are taken straight away.
            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public WeighingResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }


}
