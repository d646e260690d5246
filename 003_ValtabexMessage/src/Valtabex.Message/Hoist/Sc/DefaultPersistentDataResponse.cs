/*
 * Reply for SC_MESSAGE_DEFAULT_PERSISTENT_DATA that carries no fields of its own. The outgoing
 * constructor builds a payload holding only what DataArrayCreator adds for the message type and
 * telegram type, then calls CreateMessage. The incoming constructor just keeps the received bytes,
 * since there is nothing to parse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class DefaultPersistentDataResponse : Message
    {
        public DefaultPersistentDataResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_DEFAULT_PERSISTENT_DATA, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public DefaultPersistentDataResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<Byte>;
        }

        /// <summary>
        /// Returns an empty string when the base gives null, because no fields are appended.
        /// </summary>
        public override String ToString() => base.ToString() ?? "";
    }
}
