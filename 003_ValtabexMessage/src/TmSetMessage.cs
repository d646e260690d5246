/*
 * Encodes and decodes a third-generation TM set exchange: a request that carries a port byte and a
 * bit byte, and a response that carries one result byte. The building constructors write the
 * fields after the MESS_TM_SET type through DataArrayCreator, store the bytes in DataBytes, set
 * the telegram type and then call CreateMessage. The parsing constructors take received bytes and
 * read the fields back in the same order through DataArrayConsumer. The request names
 * TmSetResponse as the reply type it expects.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class TmSetMessage : RequestMessage
    {
        /// <summary>
        /// Default attempt count, wait time in milliseconds and reply type, supplied to the
        /// RequestMessage base.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(TmSetResponse);

        public byte Port { get; private set; }
        public byte Bit { get; private set; }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public TmSetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte port, byte bit) :
            this(destinationAddress, port, bit)
        {
            SourceAddress = sourceAddress;
        }

        public TmSetMessage(DestinationAddress destinationAddress, byte port, byte bit) :
            base(destinationAddress)
        {
            /* Port */
            var data = new DataArrayCreator(MessageType.MESS_TM_SET);
            // The port must be written before the bit, because the parsing constructor reads them
            // in that order.
            data.AddByte(port);
            this.Port = port;

            /* Bit */
            data.AddByte(bit);
            this.Bit = bit;

            // The payload and telegram type are assigned before CreateMessage is called at the
            // end.
            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TmSetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Reads the port and then the bit, matching the order the building constructor wrote
            // them.
            this.Port = data.GetByte();
            this.Bit = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Port: {Port}, Bit: {Bit}";
        }
    }

    public class TmSetResponse : Message
    {
        public byte Result { get; private set; }

        public TmSetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte result) :
            base(destinationAddress, sourceAddress)
        {
            /* Result */
            var data = new DataArrayCreator(MessageType.MESS_TM_SET);
            // The result is the only field, written after the MESS_TM_SET type that the request
            // also starts with.
            data.AddByte(result);
            this.Result = result;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TmSetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            this.Result = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Result: {Result}";
        }
    }


}
