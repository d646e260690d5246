/*
 * Builds and parses a MESS_SERVICE_LOG_INFO request with no data fields, with
 * ServiceLogInfoResponse as its expected reply. The address constructor creates the telegram with
 * CreateMessage. The byte constructor only keeps the received data, since there is nothing to
 * decode.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ServiceLogInfoMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(ServiceLogInfoResponse);

        /// <summary>
        /// Builds the same telegram as the one-argument constructor, then assigns SourceAddress.
        /// </summary>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ServiceLogInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public ServiceLogInfoMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            // Only the message type goes into the data; the reply is the message that carries the
            // current index.
            var creator = new DataArrayCreator(MessageType.MESS_SERVICE_LOG_INFO);
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ServiceLogInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
