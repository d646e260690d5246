/*
 * Builds the request telegram that asks for a hoist serial. Its data holds only the message type,
 * so there is no payload to parse. Overrides of RequestMessage members supply its retry defaults
 * and name GetHoistSerialResponse as the reply type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetHoistSerialMessage : RequestMessage
    {
        /// <summary>
        /// Three attempts and 1000 ms are the defaults this request hands to the RequestMessage
        /// base.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetHoistSerialResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetHoistSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public GetHoistSerialMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            // The creator gets only the message type and no fields, so the request payload is just
            // that type.
            var da = new DataArrayCreator(MessageType.MESS_GET_HOIST_SERIAL);
            DataBytes = da.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Parsing constructor: stores the received bytes without reading any field and without
        /// calling CreateMessage. A sequence that is not a List&lt;byte&gt; becomes null through
        /// the as cast.
        /// </summary>
        public GetHoistSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return string.Format("{0}", base.ToString());
        }
    }
}
