/*
 * Builds and parses the SC firmware version response, which carries two FirmwareVersion objects,
 * application first and boot second. Each object writes its own bytes into the shared
 * DataArrayCreator through AddClassBytes. On receipt, each is constructed from the shared
 * DataArrayConsumer, so they must be read in the order they were written.
 */
using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetFirmwareVersionResponse : Message
	{
		public GetFirmwareVersionResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Hoist.HelperClasses.FirmwareVersion AppFwVersion, Valtabex.Message.Hoist.HelperClasses.FirmwareVersion BootFwVersion) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_FIRMWARE_VERSION, TelegramType);
			
			// AppFwVersion is written before BootFwVersion, and the parsing constructor depends on
			// this order.
			AppFwVersion.AddClassBytes(DataArrayCreator);
			this.AppFwVersion = AppFwVersion;
			
			BootFwVersion.AddClassBytes(DataArrayCreator);
			this.BootFwVersion = BootFwVersion;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetFirmwareVersionResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			// A List<byte> is required here; the as cast returns null for other sequences.
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			// Both versions are built from the same consumer, application first, matching the
			// write order.
			AppFwVersion = new Valtabex.Message.Hoist.HelperClasses.FirmwareVersion(DataArrayConsumer);
			BootFwVersion = new Valtabex.Message.Hoist.HelperClasses.FirmwareVersion(DataArrayConsumer);
		}
		
		public Valtabex.Message.Hoist.HelperClasses.FirmwareVersion AppFwVersion { get; }
		
		public Valtabex.Message.Hoist.HelperClasses.FirmwareVersion BootFwVersion { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"AppFwVersion: {AppFwVersion}, " + $"BootFwVersion: {BootFwVersion}";
		}
	}
}
