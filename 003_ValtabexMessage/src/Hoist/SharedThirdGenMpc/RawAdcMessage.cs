/*
 * Defines a request for the raw ADC values, which expects a RawAdcResponse and has default
 * settings of 3 attempts and 1000 ms. The request payload is only the message type. The building
 * constructor finalizes the telegram, the obsolete overload then overwrites SourceAddress, and the
 * byte constructor stores received data without parsing it.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class RawAdcMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(RawAdcResponse); } }

        [Obsolete("This constructor is deprecated, please use the " +
                         "constructor without the source address parameter instead.")]
        public RawAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public RawAdcMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_RAW_ADC);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Stores incoming bytes without calling CreateMessage. The bytes must already be a
        /// List&lt;byte&gt;, or DataBytes ends up null.
        /// </summary>
        public RawAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
