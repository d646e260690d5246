/*
 * Models the module-error request, whose payload carries only the MESS_MODULE_ERROR type and whose
 * expected reply is ModuleErrorResponse, tried three times with a 1000 ms time value. Only the
 * destination-only constructor calls CreateMessage. The obsolete constructor sets the source
 * address afterwards, and the parsing constructor keeps the received bytes without reading any
 * fields.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class ModuleErrorMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(ModuleErrorResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public ModuleErrorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
			: this(destinationAddress)
		{
			SourceAddress = sourceAddress;
		}

		public ModuleErrorMessage(DestinationAddress destinationAddress)
			: base(destinationAddress)
		{
			var dac = new DataArrayCreator(MessageType.MESS_MODULE_ERROR);
			DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public ModuleErrorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
			: base(destinationAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
		}
	}
}
