/*
 * Builds and parses the SC firmware mode response, a payload of one byte holding a FirmwareMode
 * value. The value constructor writes the enum as a byte and calls CreateMessage. The byte
 * constructor reads one byte and casts it back.
 */
using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetFirmwareModeResponse : Message
	{
		public GetFirmwareModeResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Enums.Sc.FirmwareMode FirmwareMode) : base(destinationAddress, sourceAddress)
		{
			// Set before the creator is built, because the creator takes TelegramType.
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_FIRMWARE_MODE, TelegramType);
			
			DataArrayCreator.AddByte((byte)FirmwareMode);
			this.FirmwareMode = FirmwareMode;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetFirmwareModeResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			// The byte is cast straight to FirmwareMode, mirroring the cast used when writing.
			FirmwareMode = (Valtabex.Message.Enums.Sc.FirmwareMode)DataArrayConsumer.GetByte();
		}
		
		public Valtabex.Message.Enums.Sc.FirmwareMode FirmwareMode { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"FirmwareMode: {FirmwareMode}";
		}
	}
}
