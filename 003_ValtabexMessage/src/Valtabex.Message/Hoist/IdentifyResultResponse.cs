/*
 * Carries eight 16-bit module error codes as the result of an identify run. The building
 * constructor writes them as consecutive words under the identify-result message type and
 * finalizes with CreateMessage, and the parsing constructor reads exactly eight words back in
 * module order. The properties are set only inside the constructors, so an instance does not
 * change after creation.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class IdentifyResultResponse : Message
	{
		public IdentifyResultResponse
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				UInt16 module1Error,
				UInt16 module2Error,
				UInt16 module3Error,
				UInt16 module4Error,
				UInt16 module5Error,
				UInt16 module6Error,
				UInt16 module7Error,
				UInt16 module8Error) : base(destinationAddress, sourceAddress)
		{
			// The payload is tagged with the identify-result request message type, while
			// TelegramType.Response below marks the telegram as a reply.
			var creator = new DataArrayCreator(MessageType.HOIST_IDENTIFY_RESULT_REQ);
			// Each AddWord writes one 16-bit value, so the eight calls produce sixteen bytes of
			// field data in module 1 to 8 order.
			creator.AddWord(module1Error);
			Module1Error = module1Error;
			creator.AddWord(module2Error);
			Module2Error = module2Error;
			creator.AddWord(module3Error);
			Module3Error = module3Error;
			creator.AddWord(module4Error);
			Module4Error = module4Error;
			creator.AddWord(module5Error);
			Module5Error = module5Error;
			creator.AddWord(module6Error);
			Module6Error = module6Error;
			creator.AddWord(module7Error);
			Module7Error = module7Error;
			creator.AddWord(module8Error);
			Module8Error = module8Error;
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Response;
			CreateMessage();
		}

		public IdentifyResultResponse(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Response;
			DataBytes = dataBytes as List<byte>;
			var consumer = new DataArrayConsumer(DataBytes);
			// Reads are positional: swapping two GetWord lines would silently swap module errors,
			// since nothing in the payload labels them.
			Module1Error = consumer.GetWord();
			Module2Error = consumer.GetWord();
			Module3Error = consumer.GetWord();
			Module4Error = consumer.GetWord();
			Module5Error = consumer.GetWord();
			Module6Error = consumer.GetWord();
			Module7Error = consumer.GetWord();
			Module8Error = consumer.GetWord();
		}

		public UInt16 Module1Error { get; private set; }
		public UInt16 Module2Error { get; private set; }
		public UInt16 Module3Error { get; private set; }
		public UInt16 Module4Error { get; private set; }
		public UInt16 Module5Error { get; private set; }
		public UInt16 Module6Error { get; private set; }
		public UInt16 Module7Error { get; private set; }
		public UInt16 Module8Error { get; private set; }

		public override string ToString()
		{
			return $"{base.ToString()}, Module1Error: {Module1Error}, " +
			       $"Module2Error: {Module2Error}, Module3Error: {Module3Error}, " +
			       $"Module4Error: {Module4Error}, Module5Error: {Module5Error}, " +
			       $"Module6Error: {Module6Error}, Module7Error: {Module7Error}, " +
			       $"Module8Error: {Module8Error}";
		}
	}
}
