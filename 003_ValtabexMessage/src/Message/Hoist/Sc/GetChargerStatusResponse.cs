/*
 * Builds and parses the SC charger status response, whose payload is exactly two ChargeMode values
 * of one byte each. The value constructor rejects any other array length with ArgumentException
 * before writing. The byte constructor reads two bytes and casts them back to ChargeMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetChargerStatusResponse : Message
	{
		/// <summary>
		/// Required entry count, repeated by the Description("2") attribute on Mode.
		/// </summary>
		private const int ModeMaxLength = 2;

		public GetChargerStatusResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Enums.Sc.ChargeMode[] Mode) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_CHARGER_STATUS, TelegramType);
			
			// Example: passing one or three modes throws here, while two modes become two payload
			// bytes in array order.
			if (Mode.Length != ModeMaxLength)
				throw new ArgumentException($"Mode has length of {Mode.Length}, the expected length is {ModeMaxLength}");
			foreach (var Item in Mode)
				DataArrayCreator.AddByte((byte)Item);
			this.Mode = Mode;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetChargerStatusResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			// Reads exactly ModeMaxLength bytes and converts each to ChargeMode.
			Mode = DataArrayConsumer.GetByteArray(ModeMaxLength).ToArray().Select((i) => (Valtabex.Message.Enums.Sc.ChargeMode)i).ToArray();
		}
		
		[Description("2")]
		public Valtabex.Message.Enums.Sc.ChargeMode[] Mode { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"Mode: {String.Join<Valtabex.Message.Enums.Sc.ChargeMode>(", ", Mode)}";
		}
	}
}
