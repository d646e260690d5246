/*
 * Carries the MPC response for the notification settings, which hold only a buzzer level. One
 * constructor encodes the level as a single byte through DataArrayCreator and then calls
 * CreateMessage. The other constructor decodes that byte from a received payload and casts it back
 * to BuzzerLevel.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetNotificationSettingsResponse : Message
	{
		public GetNotificationSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, BuzzerLevel BuzzerLevel) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_NOTIFICATION_SETTINGS, TelegramType);
			// The buzzer level is encoded as its enum value cast to one byte.
			dataArrayCreator.AddByte((byte)BuzzerLevel);
			this.BuzzerLevel = BuzzerLevel;
			DataBytes = dataArrayCreator.DataBytes;
			// CreateMessage follows the assignment of DataBytes, so the message contains the
			// encoded level.
			CreateMessage();
		}
		
		public GetNotificationSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// The as-cast keeps the payload only when it is a List<byte>, and yields null for
			// other sequence types.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// The single byte is cast straight back to BuzzerLevel, so byte values without a named
			// member pass through unchanged.
			BuzzerLevel = (BuzzerLevel)dataArrayConsumer.GetByte();
		}

			public BuzzerLevel BuzzerLevel { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"BuzzerLevel: {BuzzerLevel}";
		}
	}
}
