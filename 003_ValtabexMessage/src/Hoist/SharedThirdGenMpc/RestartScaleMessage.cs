/*
 * Defines a request to restart the scale, which expects a RestartScaleResponse and has default
 * settings of 3 attempts and 1000 ms. The payload is only the message type. The destination-only
 * constructor builds and finalizes the telegram, and the obsolete overload delegates to it before
 * setting SourceAddress. The byte constructor keeps received data unparsed, since there are no
 * fields to read.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class RestartScaleMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(RestartScaleResponse); } }

        [Obsolete("This constructor is deprecated, please use the " +
                         "constructor without the source address parameter instead.")]
        public RestartScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public RestartScaleMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_RESTART_SCALE);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public RestartScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // Requires a List<byte>; for any other IEnumerable the as cast yields null.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // Falls back to an empty string when the base returns null, so callers never get null
            // here.
            return base.ToString() ?? "";
        }

    }
}
