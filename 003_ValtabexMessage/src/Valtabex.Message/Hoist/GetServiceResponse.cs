/*
 * Builds or parses the service response, whose payload is two unsigned 32-bit values: the last
 * service date followed by the service date. Building writes them in that order under the
 * GetService message type and finishes a Response telegram. Parsing reads them back in the same
 * order with GetDoubleWord.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetServiceResponse : Message
    {
        public GetServiceResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
			UInt32 lastServiceDate, UInt32 serviceDate)
			: base(destinationAddress, sourceAddress)
		{
			DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetService);

			dataArrayCreator.AddDoubleWord(lastServiceDate);
			LastServiceDate = lastServiceDate;

			dataArrayCreator.AddDoubleWord(serviceDate);
			ServiceDate = serviceDate;

			DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
		}

        public GetServiceResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
			: base(destinationAddress, sourceAddress)
		{
            TelegramType = TelegramType.Response;

			DataBytes = dataBytes as List<Byte>;

			DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);

			// Swapping these two reads, or the two writes above, would exchange the dates on the
			// receiving side without any error.
			LastServiceDate = dataArrayConsumer.GetDoubleWord();
			ServiceDate = dataArrayConsumer.GetDoubleWord();
		}

        public UInt32 LastServiceDate
		{
			get;
			private set;
        }

		public UInt32 ServiceDate
		{
			get;
			private set;
		}

		public override String ToString()
		{
			return $"{base.ToString()}, LastServiceDate: {LastServiceDate}, ServiceDate: {ServiceDate}";
		}
    }
}
