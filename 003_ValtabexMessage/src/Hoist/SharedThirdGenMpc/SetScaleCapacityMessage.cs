/*
 * Defines a request that sets the scale capacity as an unsigned 16-bit word, expecting a
 * SetScaleCapacityResponse, with default settings of 3 attempts and 1000 ms. The destination-only
 * constructor appends the word after the message type and finalizes the telegram, and the obsolete
 * overload delegates to it before setting SourceAddress. The byte constructor reads the word back
 * from received data.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleCapacityMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetScaleCapacityResponse); } }

        public SetScaleCapacityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads the one word the building constructor writes; CapacityKg is get-only, so it
            // can be assigned only in constructors.
            CapacityKg = data.GetWord();
        }

        [Obsolete("This constructor is deprecated, please use the " +
             "constructor without the source address parameter instead.")]
        public SetScaleCapacityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort capacityKg)
            : this(destinationAddress, capacityKg)
        {
            SourceAddress = sourceAddress;
        }

        public SetScaleCapacityMessage(DestinationAddress destinationAddress, ushort capacityKg)
            : base(destinationAddress)
        {
            CapacityKg = capacityKg;
            var dataArray = new DataArrayCreator(MessageType.MESS_SET_SCALE_CAPACITY);
            // As a ushort, the capacity is limited to 0 to 65535; larger values cannot be passed
            // without an explicit cast.
            dataArray.AddWord(CapacityKg);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ushort CapacityKg { get; }

        public override string ToString()
        {
            return string.Format("{0}, Capacity: {1}", base.ToString(), CapacityKg);
        }
    }
}
