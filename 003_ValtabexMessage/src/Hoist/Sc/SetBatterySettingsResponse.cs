/*
 * Carries an SC response that echoes battery settings as eight 16-bit unsigned values: five level
 * thresholds, a resistance in milliohms and two times in milliseconds. The building constructor
 * writes them in a fixed order through a DataArrayCreator keyed to the set-battery-settings
 * message type, then calls CreateMessage. The receiving constructor reads them back in the same
 * order with a DataArrayConsumer. Adding or reordering a field means changing both constructors
 * together.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class SetBatterySettingsResponse : Message
    {
        public SetBatterySettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort LevelCharged, ushort LevelLow, ushort LevelCriticalUnloaded, ushort LevelCriticalLoaded, ushort LevelHypercritical, ushort ResistanceMilliohm, ushort SurgeTimeMs, ushort DeadTimeMs) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_SET_BATTERY_SETTINGS, TelegramType);
            // Every field is a ushort written with AddWord, so each value ranges from 0 to 65535.
            // Their order here defines the payload layout.
            parser.AddWord(LevelCharged);
            this.LevelCharged = LevelCharged;
            parser.AddWord(LevelLow);
            this.LevelLow = LevelLow;
            parser.AddWord(LevelCriticalUnloaded);
            this.LevelCriticalUnloaded = LevelCriticalUnloaded;
            parser.AddWord(LevelCriticalLoaded);
            this.LevelCriticalLoaded = LevelCriticalLoaded;
            parser.AddWord(LevelHypercritical);
            this.LevelHypercritical = LevelHypercritical;
            // Resistance and the two times follow the five levels, so they are the sixth to eighth
            // words.
            parser.AddWord(ResistanceMilliohm);
            this.ResistanceMilliohm = ResistanceMilliohm;
            parser.AddWord(SurgeTimeMs);
            this.SurgeTimeMs = SurgeTimeMs;
            parser.AddWord(DeadTimeMs);
            this.DeadTimeMs = DeadTimeMs;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public SetBatterySettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            // The eight GetWord calls must match the eight AddWord calls in order. Reading one
            // word too few would shift DeadTimeMs into SurgeTimeMs's slot.
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            LevelCharged = parser.GetWord();
            LevelLow = parser.GetWord();
            LevelCriticalUnloaded = parser.GetWord();
            LevelCriticalLoaded = parser.GetWord();
            LevelHypercritical = parser.GetWord();
            ResistanceMilliohm = parser.GetWord();
            SurgeTimeMs = parser.GetWord();
            // The last word read is DeadTimeMs, the eighth field written.
            DeadTimeMs = parser.GetWord();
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
            // Lists all eight values after the base text, in payload order.
            return base.ToString()
            + ", " + $"LevelCharged: {LevelCharged}, "
            + $"LevelLow: {LevelLow}, "
            + $"LevelCriticalUnloaded: {LevelCriticalUnloaded}, "
            + $"LevelCriticalLoaded: {LevelCriticalLoaded}, "
            + $"LevelHypercritical: {LevelHypercritical}, "
            + $"ResistanceMilliohm: {ResistanceMilliohm}, "
            + $"SurgeTimeMs: {SurgeTimeMs}, "
            + $"DeadTimeMs: {DeadTimeMs}";
        }
    }
}
