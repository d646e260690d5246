/*
 * Builds and parses the MPC response that holds one field: the lift's normal speed, a 16-bit value
 * in mm per second. The sending constructor writes it with AddWord and calls CreateMessage. The
 * payload constructor reads it back with GetWord.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetLiftSettingsResponse : Message
	{
		#region Constructor
		
		public GetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, UInt16 NormalSpeedMmPerS)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_LIFT_SETTINGS, this.TelegramType);
			dataArrayCreator.AddWord(NormalSpeedMmPerS);
			this.NormalSpeedMmPerS = NormalSpeedMmPerS;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			this.DataBytes = dataBytes as List<byte>;
			// The as cast above gives null unless dataBytes is a List<byte>, and this consumer is
			// built from that result.
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			this.NormalSpeedMmPerS = dataArrayConsumer.GetWord();
		}
		
		#endregion

		#region Properties
		
		public UInt16 NormalSpeedMmPerS { get; }
		/// <summary>
		/// For example, a speed of 250 gives the base text followed by ", NormalSpeedMmPerS: 250".
		/// Because the property is UInt16, speeds are limited to 0 to 65535.
		/// </summary>
		public override String ToString() { return base.ToString() + ", " + "NormalSpeedMmPerS: " + this.NormalSpeedMmPerS;}

		#endregion

	}
}
