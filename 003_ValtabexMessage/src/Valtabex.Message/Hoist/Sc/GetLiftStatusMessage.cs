/*
 * Builds the request that asks for the lift's status. Its payload has no fields beyond what
 * DataArrayCreator derives from the message type and telegram type. GetLiftStatusResponse is named
 * as the reply both in the ResponseType attribute and in DefaultResponse. The second constructor
 * keeps the received bytes without reading any field from them.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;


namespace Valtabex.Message.Hoist.Sc
{
    [ResponseType(typeof(GetLiftStatusResponse))]
    [MessageCode(MessageType.SC_MESSAGE_GET_LIFT_STATUS)]
    public class GetLiftStatusMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(GetLiftStatusResponse);
        /// <summary>
        /// DataBytes must be set before CreateMessage so that the empty request payload is used.
        /// </summary>
        public GetLiftStatusMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_LIFT_STATUS, TelegramType);

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        /// <summary>
        /// Keeps the raw bytes only, because the request payload has no fields to decode.
        /// </summary>
        public GetLiftStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }
        /// <summary>
        /// Serializes the object to a string
        /// </summary>
        /// <returns>A string that represents the object</returns>
        public override string ToString()
        {
            // A null base string gives an empty result, the same as plain interpolation.
            return $"{base.ToString() ?? ""}";
        }
    }
}
