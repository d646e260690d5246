/*
 * Builds and parses the MPC response that gives the IR enabled flag and the IR channel. The
 * sending constructor writes the bool, then the channel as one byte, and calls CreateMessage. The
 * payload constructor reads both back in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetIrSettingsResponse : Message
	{
		#region Constructor
		
		public GetIrSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, Boolean Enabled, IrChannel Channel)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_IR_SETTINGS, this.TelegramType);
			dataArrayCreator.AddBool(Enabled);
			this.Enabled = Enabled;
			// The channel is sent as its byte value. On the way back, the (IrChannel) cast accepts
			// any byte, so a value with no named member still becomes a channel, and ToString
			// shows it as a plain number.
			dataArrayCreator.AddByte((Byte) Channel);
			this.Channel = Channel;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetIrSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			this.DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			this.Enabled = dataArrayConsumer.GetBool();
			this.Channel = (IrChannel) dataArrayConsumer.GetByte();
		}
		
		#endregion

		#region Properties
		
		public Boolean Enabled { get; }
		public IrChannel Channel { get; }
		public override String ToString() { return base.ToString() + ", " + "Enabled: " + this.Enabled + ", " + "Channel: " + this.Channel;}

		#endregion

	}
}
