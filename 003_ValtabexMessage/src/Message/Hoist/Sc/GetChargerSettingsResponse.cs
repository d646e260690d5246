/*
 * Builds and parses the SC charger settings response, which holds four flags written with AddBool
 * and read back with GetBool. The value constructor appends them in a fixed order to a
 * DataArrayCreator tagged with SC_MESSAGE_GET_CHARGER_SETTINGS and then calls CreateMessage. The
 * byte constructor walks a DataArrayConsumer over received bytes in that same order.
 */
using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetChargerSettingsResponse : Message
	{
		public GetChargerSettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, bool SuppressWarningChargerOff, bool SuppressWarningChargerOffBuzzer, bool SuppressWarningChargerOn, bool StandbyOnChargerOn) : base(destinationAddress, sourceAddress)
		{
			// Set before the creator is built, because the creator takes TelegramType as an
			// argument.
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_CHARGER_SETTINGS, TelegramType);
			
			// Wire order is SuppressWarningChargerOff, SuppressWarningChargerOffBuzzer,
			// SuppressWarningChargerOn, then StandbyOnChargerOn; a new flag must be added at the
			// same position in both constructors.
			DataArrayCreator.AddBool(SuppressWarningChargerOff);
			this.SuppressWarningChargerOff = SuppressWarningChargerOff;
			
			DataArrayCreator.AddBool(SuppressWarningChargerOffBuzzer);
			this.SuppressWarningChargerOffBuzzer = SuppressWarningChargerOffBuzzer;
			
			DataArrayCreator.AddBool(SuppressWarningChargerOn);
			this.SuppressWarningChargerOn = SuppressWarningChargerOn;
			
			DataArrayCreator.AddBool(StandbyOnChargerOn);
			this.StandbyOnChargerOn = StandbyOnChargerOn;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetChargerSettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			// The as cast leaves DataBytes null unless the caller passes a List<byte>.
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			// Each GetBool takes the next flag from the consumer, so these four lines must keep
			// the write order.
			SuppressWarningChargerOff = DataArrayConsumer.GetBool();
			SuppressWarningChargerOffBuzzer = DataArrayConsumer.GetBool();
			SuppressWarningChargerOn = DataArrayConsumer.GetBool();
			StandbyOnChargerOn = DataArrayConsumer.GetBool();
		}
		
		public bool SuppressWarningChargerOff { get; }
		public bool SuppressWarningChargerOffBuzzer { get; }
		public bool SuppressWarningChargerOn { get; }
		public bool StandbyOnChargerOn { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"SuppressWarningChargerOff: {SuppressWarningChargerOff}, " + $"SuppressWarningChargerOffBuzzer: {SuppressWarningChargerOffBuzzer}, " + $"SuppressWarningChargerOn: {SuppressWarningChargerOn}, " + $"StandbyOnChargerOn: {StandbyOnChargerOn}";
		}
	}
}
