/*
 * Builds and parses the SC response to the get-battery-settings request, whose payload is eight
 * ushort settings. One constructor takes the values, appends them as words to a DataArrayCreator
 * tagged with SC_MESSAGE_GET_BATTERY_SETTINGS, and then calls CreateMessage. The other reads the
 * same eight words back from received bytes with a DataArrayConsumer. Both use the same field
 * order, so the two constructors must be changed together.
 */
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetBatterySettingsResponse : Message
	{
		public GetBatterySettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, ushort LevelCharged, ushort LevelLow, ushort LevelCriticalUnloaded, ushort LevelCriticalLoaded, ushort LevelHypercritical, ushort ResistanceMilliohm, ushort SurgeTimeMs, ushort DeadTimeMs) : base(destinationAddress, sourceAddress)
		{
			// TelegramType is set before the creator is built because the creator is constructed
			// with it.
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_BATTERY_SETTINGS, TelegramType);
			
			// The AddWord calls fix the wire order, LevelCharged first and DeadTimeMs last; each
			// value is also kept in its property.
			DataArrayCreator.AddWord(LevelCharged);
			this.LevelCharged = LevelCharged;
			
			DataArrayCreator.AddWord(LevelLow);
			this.LevelLow = LevelLow;
			
			DataArrayCreator.AddWord(LevelCriticalUnloaded);
			this.LevelCriticalUnloaded = LevelCriticalUnloaded;
			
			DataArrayCreator.AddWord(LevelCriticalLoaded);
			this.LevelCriticalLoaded = LevelCriticalLoaded;
			
			DataArrayCreator.AddWord(LevelHypercritical);
			this.LevelHypercritical = LevelHypercritical;
			
			DataArrayCreator.AddWord(ResistanceMilliohm);
			this.ResistanceMilliohm = ResistanceMilliohm;
			
			DataArrayCreator.AddWord(SurgeTimeMs);
			this.SurgeTimeMs = SurgeTimeMs;
			
			DataArrayCreator.AddWord(DeadTimeMs);
			this.DeadTimeMs = DeadTimeMs;
			
			// CreateMessage runs only after DataBytes holds the full payload.
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetBatterySettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			// Callers must pass a List<byte>: with any other sequence the as cast yields null, and
			// the consumer receives null.
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			// Reads follow the exact order of the AddWord calls above; swapping two lines would
			// give each property another field's value.
			LevelCharged = DataArrayConsumer.GetWord();
			LevelLow = DataArrayConsumer.GetWord();
			LevelCriticalUnloaded = DataArrayConsumer.GetWord();
			LevelCriticalLoaded = DataArrayConsumer.GetWord();
			LevelHypercritical = DataArrayConsumer.GetWord();
			ResistanceMilliohm = DataArrayConsumer.GetWord();
			SurgeTimeMs = DataArrayConsumer.GetWord();
			DeadTimeMs = DataArrayConsumer.GetWord();
		}
		
		public ushort LevelCharged { get; }
		public ushort LevelLow { get; }
		public ushort LevelCriticalUnloaded { get; }
		public ushort LevelCriticalLoaded { get; }
		public ushort LevelHypercritical { get; }
		public ushort ResistanceMilliohm { get; }
		public ushort SurgeTimeMs { get; }
		public ushort DeadTimeMs { get; }
		
		public override string ToString()
		{
			return base.ToString() + ", " + $"LevelCharged: {LevelCharged}, " + $"LevelLow: {LevelLow}, " + $"LevelCriticalUnloaded: {LevelCriticalUnloaded}, " + $"LevelCriticalLoaded: {LevelCriticalLoaded}, " + $"LevelHypercritical: {LevelHypercritical}, " + $"ResistanceMilliohm: {ResistanceMilliohm}, " + $"SurgeTimeMs: {SurgeTimeMs}, " + $"DeadTimeMs: {DeadTimeMs}";
		}
	}
}
