/*
 * Carries the MPC response that reports the role as a single enum value. The first constructor
 * encodes the role as one byte through DataArrayCreator and then calls CreateMessage. The second
 * constructor decodes that byte from a received payload with DataArrayConsumer and casts it back
 * to MpcRole.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetMpcRoleResponse : Message
	{
		public GetMpcRoleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, MpcRole Role) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_ROLE, TelegramType);
			// The role is sent as its underlying value cast to a byte, and the decoder reverses
			// this by casting GetByte back to MpcRole.
			dataArrayCreator.AddByte((byte)Role);
			this.Role = Role;
			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetMpcRoleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// The payload must be a List<byte>, because the as-cast returns null otherwise.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// The byte is cast back to MpcRole without a range check, so a byte value without a
			// named member still becomes an MpcRole.
			Role = (MpcRole)dataArrayConsumer.GetByte();
		}

			public MpcRole Role { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"Role: {Role}";
		}
	}
}
