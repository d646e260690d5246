/*
 * Represents the get-scale-measurement request, which carries no fields beyond its message type.
 * The building constructor encodes only that type and finishes the telegram. The parsing
 * constructor just keeps the received bytes, since there is nothing to decode.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetScaleMeasurementMessage : Message
    {
        public GetScaleMeasurementMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<Byte>;
        }
        public GetScaleMeasurementMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
			: base(destinationAddress, sourceAddress)
		{
			DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetScaleMeasurement);

			DataBytes = dataArrayCreator.DataBytes;

			TelegramType = TelegramType.Normal;

			CreateMessage();
		}

        public override String ToString()
        {
            // A null from the base ToString becomes an empty string.
            return base.ToString() ?? "";
        }
    }
}
