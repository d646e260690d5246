/*
 * Carries the MPC hardware-info response, holding a board type and three presence flags, and
 * converts in both directions. The first constructor encodes given values into a payload through
 * DataArrayCreator and then builds the message. The second decodes a received payload through
 * DataArrayConsumer. Both paths set TelegramType to MpcResponse before touching the payload. The
 * decoder reads the fields in exactly the order the encoder writes them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetMpcHardwareInfoResponse : Message
	{
		public GetMpcHardwareInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, MpcBoardType MpcBoardType, bool MdBasicPresent, bool MdAdvanced1Present, bool MdAdvanced2Present) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// TelegramType has to be assigned before this line because it is passed to the creator
			// together with the message type.
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_HARDWARE_INFO, TelegramType);
			dataArrayCreator.AddByte((byte)MpcBoardType);
			this.MpcBoardType = MpcBoardType;
			// The three flags follow the board-type byte in a fixed order: basic, advanced 1,
			// advanced 2.
			dataArrayCreator.AddBool(MdBasicPresent);
			this.MdBasicPresent = MdBasicPresent;
			dataArrayCreator.AddBool(MdAdvanced1Present);
			this.MdAdvanced1Present = MdAdvanced1Present;
			dataArrayCreator.AddBool(MdAdvanced2Present);
			this.MdAdvanced2Present = MdAdvanced2Present;
			DataBytes = dataArrayCreator.DataBytes;
			// CreateMessage is called only after DataBytes holds the complete payload, so every
			// field must be added above it.
			CreateMessage();
		}
		
		public GetMpcHardwareInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// The payload must arrive as a List<byte>, because the as-cast yields null for any
			// other IEnumerable.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// The board type is read first, and each following read continues where the previous
			// one stopped, mirroring the encoder above.
			MpcBoardType = (MpcBoardType)dataArrayConsumer.GetByte();
			MdBasicPresent = dataArrayConsumer.GetBool();
			MdAdvanced1Present = dataArrayConsumer.GetBool();
			MdAdvanced2Present = dataArrayConsumer.GetBool();
		}

			public MpcBoardType MpcBoardType { get; }

			public bool MdBasicPresent { get; }

			public bool MdAdvanced1Present { get; }

			public bool MdAdvanced2Present { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"MpcBoardType: {MpcBoardType}, " +
					$"MdBasicPresent: {MdBasicPresent}, " +
					$"MdAdvanced1Present: {MdAdvanced1Present}, " +
					$"MdAdvanced2Present: {MdAdvanced2Present}";
		}
	}
}
