/*
 * Carries an aux over-current report made of three fields: a State byte, an OcDetected byte and a
 * 16-bit Watt word. The first constructor encodes these values into DataBytes under
 * MESS_AUX_OVER_CURRENT, stores them in the properties and calls CreateMessage. The second
 * constructor decodes received data bytes back into the same properties. Both constructors use the
 * same field order, so a change to one must be mirrored in the other.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class AuxOverCurrentMessage : Message
	{
		public AuxOverCurrentMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			byte state,
			byte ocDetected,
			ushort watt) : base(destinationAddress, sourceAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_AUX_OVER_CURRENT);
			dataArrayCreator.AddByte(state);
			State = state;
			dataArrayCreator.AddByte(ocDetected);
			OcDetected = ocDetected;
			dataArrayCreator.AddWord(watt);
			Watt = watt;
			TelegramType = TelegramType.Normal;
			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		public AuxOverCurrentMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			// Only a List<byte> survives this cast. Any other sequence passed as dataBytes makes
			// DataBytes null before the consumer is created.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			State = dataArrayConsumer.GetByte();
			OcDetected = dataArrayConsumer.GetByte();
			Watt = dataArrayConsumer.GetWord();
		}

		public byte State
		{
			get;
			private set;
		}
		public byte OcDetected
		{
			get;
			private set;
		}
		public ushort Watt
		{
			get;
			private set;
		}

		public override string ToString()
		{
			return $"{base.ToString()}, State: {State}, OcDetected: {OcDetected}, Watt: {Watt}";
		}
	}
}
