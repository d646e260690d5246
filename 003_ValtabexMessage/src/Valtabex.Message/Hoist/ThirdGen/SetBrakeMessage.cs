/*
 * Builds and parses the brake request, which carries one byte, and its reply, which echoes that
 * same byte back. Both sending constructors write the type code and then the byte through
 * DataArrayCreator before calling CreateMessage. Both parsing constructors recover the byte with
 * DataArrayConsumer.GetByte. The request defaults to three attempts of 1000 ms and expects
 * SetBrakeResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetBrakeMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) : this(destinationAddress, value)
        {
            // Assigned after the chained constructor has already run CreateMessage.
            SourceAddress = sourceAddress;
        }

        public SetBrakeMessage(DestinationAddress destinationAddress, byte value) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_BRAKE);
            // A single payload byte, so any value from 0 to 255 is written as given, with no range
            // check.
            dataArrayCreator.AddByte(value);
            Value = value;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            DataBytes = dataBytes as List<byte>;
            // The consumer reads from the dataBytes argument itself, so Value is still decoded
            // when the as cast above yields null for input that is not a List<byte>.
            var dataArrayConsumer = new DataArrayConsumer(dataBytes, TelegramType.Response);
            Value = dataArrayConsumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString() => $"{base.ToString()}, Value: {Value}";

        /// <summary>
        /// Overrides of the RequestMessage defaults: three attempts and 1000 ms, with
        /// SetBrakeResponse as the expected reply.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetBrakeResponse);
    }

    public class SetBrakeResponse : Message
    {
        /// <summary>
        /// Unlike most replies in these files, this one carries data: the type code followed by the
        /// brake byte, laid out exactly as in the request.
        /// </summary>
        public SetBrakeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_BRAKE);
            dataArrayCreator.AddByte(value);
            Value = value;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetBrakeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            // The consumer is built from DataBytes, so input that is not a List<byte> reaches it
            // as null.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Value = dataArrayConsumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString() => $"{base.ToString()}, Value: {Value}";
    }
}
