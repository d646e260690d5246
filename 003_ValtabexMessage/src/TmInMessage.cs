/*
 * Implements the TM in request, which names one port, and TmInResponse, which returns one value
 * byte. The request declares 3 default attempts, a 1000 ms default time and TmInResponse as its
 * expected reply type. Each side can be built from values, which appends the byte to a
 * DataArrayCreator for the TM in message type and calls CreateMessage. Each side can also be
 * parsed from a received payload, whose first byte a DataArrayConsumer returns.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class TmInMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(TmInResponse);

        public byte Port { get; private set; }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public TmInMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte port) :
            this(destinationAddress, port)
        {
            SourceAddress = sourceAddress;
        }

        public TmInMessage(DestinationAddress destinationAddress, byte port) :
            base(destinationAddress)
        {
            /* Port */
            var data = new DataArrayCreator(MessageType.MESS_TM_IN);
            data.AddByte(port);
            // The port is kept on the object so ToString and callers can read it without decoding
            // DataBytes.
            this.Port = port;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TmInMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast gives null for any sequence that is not a List<byte>.
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            this.Port = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Port: {Port}";
        }
    }

    public class TmInResponse : Message
    {
        /// <summary>
        /// This holds the byte reported back. The response itself does not record which port it
        /// answers.
        /// </summary>
        public byte Value { get; private set; }

        public TmInResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) :
            base(destinationAddress, sourceAddress)
        {
            /* Value */
            var data = new DataArrayCreator(MessageType.MESS_TM_IN);
            data.AddByte(value);
            this.Value = value;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TmInResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Only the first payload byte is read, and the payload length is not checked.
            this.Value = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }


}
