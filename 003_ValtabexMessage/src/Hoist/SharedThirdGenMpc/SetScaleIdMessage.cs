/*
 * Defines a request that sets a scale identifier as an unsigned 16-bit word, expecting a
 * SetScaleIdResponse, with default settings of 3 attempts and 1000 ms. The destination-only
 * constructor encodes the id after the message type and finalizes the telegram. The obsolete
 * overload delegates to it and then sets SourceAddress, and the byte constructor reads the id back
 * from a received payload.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleIdMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetScaleIdResponse); } }

        public SetScaleIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // The single word read here matches the one AddWord writes, so an id such as 513 comes
            // back as 513.
            Id = data.GetWord();
        }

        [Obsolete("This constructor is deprecated, please use the " +
             "constructor without the source address parameter instead.")]
        public SetScaleIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort scaleId)
            : this(destinationAddress, scaleId)
        {
            SourceAddress = sourceAddress;
        }

        public SetScaleIdMessage(DestinationAddress destinationAddress, ushort scaleId)
            : base(destinationAddress)
        {
            Id = scaleId;
            var dataArray = new DataArrayCreator(MessageType.MESS_SET_SCALE_ID);
            // Id is a ushort, so identifiers range from 0 to 65535 and always fit in one word.
            dataArray.AddWord(Id);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ushort Id { get; }

        public override string ToString()
        {
            return string.Format("{0}, Id: {1}", base.ToString(), Id);
        }
    }
}
