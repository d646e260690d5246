/*
 * Builds or parses the response to a GetPower request, whose payload is a single power byte.
 * Building encodes it after the GetPower message type and finishes with CreateMessage. Parsing
 * reads the one byte back and keeps the received bytes as DataBytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetPowerResponse : Message
    {
        public GetPowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
			Byte power)
			: base(destinationAddress, sourceAddress)
		{
            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetPower);

            dataArrayCreator.AddByte(power);
            Power = power;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
		}

        public GetPowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
			: base(destinationAddress, sourceAddress)
		{
            TelegramType = TelegramType.Response;

			DataBytes = dataBytes as List<Byte>;

			DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // Only the first payload byte is read; any further bytes stay in DataBytes but are not
            // decoded.
            Power = dataArrayConsumer.GetByte();
		}

		public Byte Power
		{
			get;
			private set;
		}

		public override String ToString()
		{
			return $"{base.ToString()}, Power: {Power}";
		}
    }
}
