/*
 * Builds the request telegram that asks for service information; it carries only the message type.
 * Overrides give the RequestMessage base three attempts and 1000 ms as defaults, and name
 * GetServiceResponse as the reply type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetServiceMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetServiceResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetServiceMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Main constructor: it encodes just MESS_GET_SERVICE, marks the telegram Normal and builds
        /// it with CreateMessage.
        /// </summary>
        public GetServiceMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var da = new DataArrayCreator(MessageType.MESS_GET_SERVICE);
            DataBytes = da.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Parsing constructor: it keeps the received bytes as they are, reads no fields and does
        /// not call CreateMessage. A sequence that is not a List&lt;byte&gt; becomes null through
        /// the as cast.
        /// </summary>
        public GetServiceMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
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
