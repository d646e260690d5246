/*
 * Request for installation information that carries one test-number byte. It is sent with three
 * attempts and a 1000 ms wait, and it expects an InstallationInfoResponse. The building
 * constructors encode the byte and call CreateMessage. The byte-list constructor reads the byte
 * back from a received payload.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class InstallationInfoMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(InstallationInfoResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public InstallationInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte testNumber) 
			: this(destinationAddress, testNumber)
		{
			// The chained constructor has already called CreateMessage before this address is set,
			// so the message is built again after the assignment.
			SourceAddress = sourceAddress;
			CreateMessage();
		}

		public InstallationInfoMessage(DestinationAddress destinationAddress, byte testNumber) 
			: base(destinationAddress)
		{
			var dac = new DataArrayCreator(MessageType.MESS_INSTALLATION_INFO);
			dac.AddByte(testNumber); TestNumber = testNumber;
			DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public InstallationInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
			: base(destinationAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;

			var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			// The test number is read back with GetByte, which mirrors the single AddByte in the
			// building constructor.
			TestNumber = dac.GetByte();
		}

		public byte TestNumber { get; private set; }

		public override string ToString()
		{
			return $"{base.ToString()}, TestNumber: {TestNumber}";
		}
	}
}
