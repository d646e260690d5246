/*
 * Builds and parses an MPC response carrying nine 16-bit battery settings: five battery levels, a
 * resistance in milliohms, surge and dead times in milliseconds, and a low level for the trainer.
 * The building constructor writes each value as a word in declaration order and then calls
 * CreateMessage. The receiving constructor reads the nine words back in that same order from
 * received bytes. Because the two constructors share one implicit layout, the field order is the
 * protocol here. ToString appends all nine values to the base text so a received response can be
 * logged in full.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetBatterySettingsResponse : Message
    {
        public ushort LevelCharged { get; }
    
        public ushort LevelLow { get; }
    
        public ushort LevelCriticalUnloaded { get; }
    
        public ushort LevelCriticalLoaded { get; }
    
        public ushort LevelHypercritical { get; }
    
        public ushort ResistanceMilliohm { get; }
    
        public ushort SurgeTimeMs { get; }
    
        public ushort DeadTimeMs { get; }
    
        public ushort LevelLowTrainer { get; }

        /// <summary>
        /// Each parameter is both encoded and stored, so the properties always match the bytes
        /// built for sending.
        /// </summary>
        public GetBatterySettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort LevelCharged, ushort LevelLow, ushort LevelCriticalUnloaded, ushort LevelCriticalLoaded, ushort LevelHypercritical, ushort ResistanceMilliohm, ushort SurgeTimeMs, ushort DeadTimeMs, ushort LevelLowTrainer) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_BATTERY_SETTINGS, TelegramType);
            
            // The AddWord calls run from LevelCharged to LevelLowTrainer, and this sequence must
            // match the GetWord sequence in the parsing constructor.
            dataArrayCreator.AddWord(LevelCharged);
            this.LevelCharged = LevelCharged;
            
            dataArrayCreator.AddWord(LevelLow);
            this.LevelLow = LevelLow;
            
            dataArrayCreator.AddWord(LevelCriticalUnloaded);
            this.LevelCriticalUnloaded = LevelCriticalUnloaded;
            
            dataArrayCreator.AddWord(LevelCriticalLoaded);
            this.LevelCriticalLoaded = LevelCriticalLoaded;
            
            dataArrayCreator.AddWord(LevelHypercritical);
            this.LevelHypercritical = LevelHypercritical;
            
            dataArrayCreator.AddWord(ResistanceMilliohm);
            this.ResistanceMilliohm = ResistanceMilliohm;
            
            dataArrayCreator.AddWord(SurgeTimeMs);
            this.SurgeTimeMs = SurgeTimeMs;
            
            dataArrayCreator.AddWord(DeadTimeMs);
            this.DeadTimeMs = DeadTimeMs;
            
            dataArrayCreator.AddWord(LevelLowTrainer);
            this.LevelLowTrainer = LevelLowTrainer;
            
            // DataBytes is assigned only after all nine words have been added, so it holds the
            // complete payload when CreateMessage runs.
            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        /// <summary>
        /// Parsing assumes the received payload holds the nine words in the building order, so
        /// adding, removing or reordering a setting means changing both constructors together.
        /// </summary>
        public GetBatterySettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            
            // The `as` cast gives null if dataBytes is not a List<byte>, and that null is then
            // handed to the consumer.
            DataBytes = dataBytes as List<byte>;
            
            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            
            // Each GetWord call consumes the next word, so each assignment depends on the one
            // before it: swapping two of these lines swaps their values.
            LevelCharged = dataArrayConsumer.GetWord();
            LevelLow = dataArrayConsumer.GetWord();
            LevelCriticalUnloaded = dataArrayConsumer.GetWord();
            LevelCriticalLoaded = dataArrayConsumer.GetWord();
            LevelHypercritical = dataArrayConsumer.GetWord();
            ResistanceMilliohm = dataArrayConsumer.GetWord();
            SurgeTimeMs = dataArrayConsumer.GetWord();
            DeadTimeMs = dataArrayConsumer.GetWord();
            LevelLowTrainer = dataArrayConsumer.GetWord();
        }

        public override string ToString()
        {
            return base.ToString() + ", " +
                    $"LevelCharged: {LevelCharged}, " +
                    $"LevelLow: {LevelLow}, " +
                    $"LevelCriticalUnloaded: {LevelCriticalUnloaded}, " +
                    $"LevelCriticalLoaded: {LevelCriticalLoaded}, " +
                    $"LevelHypercritical: {LevelHypercritical}, " +
                    $"ResistanceMilliohm: {ResistanceMilliohm}, " +
                    $"SurgeTimeMs: {SurgeTimeMs}, " +
                    $"DeadTimeMs: {DeadTimeMs}, " +
                    $"LevelLowTrainer: {LevelLowTrainer}";
        }
    }
}
