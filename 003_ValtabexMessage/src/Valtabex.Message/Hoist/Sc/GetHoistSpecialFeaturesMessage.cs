/*
 * Builds the request that asks a hoist for its special features. Its payload holds only what
 * DataArrayCreator sets up from the message type and telegram type, because no field is added. The
 * reply type is named twice, in the ResponseType attribute and in DefaultResponse, and both point
 * to GetHoistSpecialFeaturesResponse. The second constructor only keeps the received bytes and
 * reads no fields from them.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;


namespace Valtabex.Message.Hoist.Sc
{
    [ResponseType(typeof(GetHoistSpecialFeaturesResponse))]
    [MessageCode(MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES)]
    public class GetHoistSpecialFeaturesMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(GetHoistSpecialFeaturesResponse);
        /// <summary>
        /// CreateMessage is called only after DataBytes is set, so the message is put together from
        /// the empty request payload.
        /// </summary>
        public GetHoistSpecialFeaturesMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES, TelegramType);

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        public GetHoistSpecialFeaturesMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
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
            // Interpolating a null string gives an empty string anyway, so the result is the base
            // text or empty.
            return $"{base.ToString() ?? ""}";
        }
    }
}
