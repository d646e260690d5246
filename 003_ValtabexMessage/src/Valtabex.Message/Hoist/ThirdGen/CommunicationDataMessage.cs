/*
 * Carries a status set made of a signed 32-bit Weight followed by five 16-bit words: PopupMask,
 * ServiceRemDays, ServiceStopDays, ErrorMask and ModuleSetup. The first constructor encodes these
 * under MESS_COMMUNICATION_DATA and builds a Normal telegram. The second constructor decodes them
 * back in the same order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class CommunicationDataMessage : Message
	{
		public CommunicationDataMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			int weight,
			ushort popupMask,
			ushort serviceRemDays,
			ushort serviceStopDays,
			ushort errorMask,
			ushort moduleSetup) : base(destinationAddress, sourceAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_COMMUNICATION_DATA);
			// Weight is the only signed field. It is written with AddSignedDoubleWord and read
			// with GetSignedDoubleWord, so a negative weight such as -150 keeps its sign; the
			// masks and day counts are unsigned words.
			dataArrayCreator.AddSignedDoubleWord(weight);
			Weight = weight;
			dataArrayCreator.AddWord(popupMask);
			PopupMask = popupMask;
			dataArrayCreator.AddWord(serviceRemDays);
			ServiceRemDays = serviceRemDays;
			dataArrayCreator.AddWord(serviceStopDays);
			ServiceStopDays = serviceStopDays;
			dataArrayCreator.AddWord(errorMask);
			ErrorMask = errorMask;
			dataArrayCreator.AddWord(moduleSetup);
			ModuleSetup = moduleSetup;
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public CommunicationDataMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
			// The six reads mirror the six Add calls above one for one, so inserting a field means
			// changing both lists at the same position.
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			Weight = dataArrayConsumer.GetSignedDoubleWord();
			PopupMask = dataArrayConsumer.GetWord();
			ServiceRemDays = dataArrayConsumer.GetWord();
			ServiceStopDays = dataArrayConsumer.GetWord();
			ErrorMask = dataArrayConsumer.GetWord();
			ModuleSetup = dataArrayConsumer.GetWord();
		}

		public int Weight
		{
			get;
			private set;
		}
		public ushort PopupMask
		{
			get;
			private set;
		}
		public ushort ServiceRemDays
		{
			get;
			private set;
		}
		public ushort ServiceStopDays
		{
			get;
			private set;
		}
		public ushort ErrorMask
		{
			get;
			private set;
		}
		public ushort ModuleSetup
		{
			get;
			private set;
		}

		public override string ToString()
		{
			return $"{base.ToString()}, Weight: {Weight}, PopupMask: {PopupMask}, ServiceRemDays: {ServiceRemDays}, ServiceStopDays: {ServiceStopDays}, ErrorMask: {ErrorMask}, ModuleSetup: {ModuleSetup}";
		}
	}
}
