/*
 * Field-less reply for SC_MESSAGE_DEFAULT_SETTINGS, sent as an ScResponse. Sending builds a
 * DataArrayCreator payload with no added values and calls CreateMessage. Receiving stores the
 * bytes without running a parser, because there are no fields to read.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class DefaultSettingsResponse : Message
    {
        public DefaultSettingsResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_DEFAULT_SETTINGS, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public DefaultSettingsResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Must be a List<Byte>, or the as cast leaves DataBytes null.
            DataBytes = dataBytes as List<Byte>;
        }

        /// <summary>
        /// Falls back to an empty string if the base ToString returns null.
        /// </summary>
        public override String ToString() => base.ToString() ?? "";
    }
}
