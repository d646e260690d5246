/*
 * Carries the MPC response that reports the protocol version as three ushort parts: major, minor
 * and revision. The encoding constructor appends them in that order through DataArrayCreator and
 * then calls CreateMessage. The decoding constructor reads the same three words back with
 * DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetProtocolVersionResponse : Message
	{
		public GetProtocolVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort Major, ushort Minor, ushort Revision) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_PROTOCOL_VERSION, TelegramType);
			// The words are written as major, minor, revision. For example, version 2.5.1 is
			// encoded as the words 2, 5, 1 in that order.
			dataArrayCreator.AddWord(Major);
			this.Major = Major;
			dataArrayCreator.AddWord(Minor);
			this.Minor = Minor;
			dataArrayCreator.AddWord(Revision);
			this.Revision = Revision;
			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetProtocolVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// The caller must pass a List<byte>, because the as-cast turns any other type into
			// null.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// Each GetWord continues where the previous one stopped, so these three reads have to
			// stay in the encoder's order for each value to reach the right property.
			Major = dataArrayConsumer.GetWord();
			Minor = dataArrayConsumer.GetWord();
			Revision = dataArrayConsumer.GetWord();
		}

			public ushort Major { get; }

			public ushort Minor { get; }

			public ushort Revision { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"Major: {Major}, " +
					$"Minor: {Minor}, " +
					$"Revision: {Revision}";
		}
	}
}
