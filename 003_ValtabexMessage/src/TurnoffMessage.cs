/*
 * Defines the turn-off request, which sends one value byte, and TurnoffResponse, which has no
 * fields. The request declares TurnoffResponse as its default reply, with 3 attempts and a 1000 ms
 * time by default. Building constructors fill a DataArrayCreator and call CreateMessage. Both
 * parsing constructors store the received list, but only the request reads a field back.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class TurnoffMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(TurnoffResponse);

        public byte Value { get; private set; }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public TurnoffMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) :
            this(destinationAddress, value)
        {
            SourceAddress = sourceAddress;
        }

        public TurnoffMessage(DestinationAddress destinationAddress, byte value) :
            base(destinationAddress)
        {
            /* Value */
            var data = new DataArrayCreator(MessageType.MESS_TURNOFF);
            data.AddByte(value);
            // The value is stored as given; this code sets no range on it.
            this.Value = value;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TurnoffMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // The value sits at the first payload position, matching the single AddByte of the
            // building constructor.
            this.Value = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }

    public class TurnoffResponse : Message
    {
        public TurnoffResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) :
            base(destinationAddress, sourceAddress)
        {
            // This is an acknowledgment with no fields, so nothing is added to the creator before
            // its bytes are taken.
            var data = new DataArrayCreator(MessageType.MESS_TURNOFF);

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TurnoffResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Nothing is decoded here, because the response has no fields to read.
            DataBytes = dataBytes as List<byte>;
        }
    }


}
