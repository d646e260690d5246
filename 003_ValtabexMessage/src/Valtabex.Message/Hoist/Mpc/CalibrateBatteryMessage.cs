/*
 * Builds and parses an MPC request that asks for a battery calibration step, carrying a battery
 * input, a calibration step and a voltage in millivolts. The first constructor encodes the three
 * values through DataArrayCreator and then calls CreateMessage. The second constructor decodes
 * them from received bytes through DataArrayConsumer, reading in the same order they were written.
 * The overrides set the base request's attempt count and time value, and name
 * CalibrateBatteryResponse as the expected reply.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class CalibrateBatteryMessage : RequestMessage
    {
        public BatteryInput Battery { get; }
    
        public BatteryCalibrationStep CalibrationStep { get; }
    
        public ushort VoltageMv { get; }

        public CalibrateBatteryMessage(DestinationAddress destinationAddress, BatteryInput Battery, BatteryCalibrationStep CalibrationStep, ushort VoltageMv) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            // The payload order is battery byte, then step byte, then voltage word, and the
            // parsing constructor below depends on exactly this order.
            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_CALIBRATE_BATTERY, TelegramType);
            
            dataArrayCreator.AddByte((byte) Battery);
            this.Battery = Battery;
            
            dataArrayCreator.AddByte((byte) CalibrationStep);
            this.CalibrationStep = CalibrationStep;
            
            dataArrayCreator.AddWord(VoltageMv);
            this.VoltageMv = VoltageMv;
            
            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public CalibrateBatteryMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            // The `as` cast gives null when dataBytes is not a List<byte>, for example an array,
            // and the consumer is then built on null.
            DataBytes = dataBytes as List<byte>;
            
            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Each enum is cast straight from its byte, so an unlisted byte value still produces
            // an enum value with no matching name.
            Battery = (BatteryInput) dataArrayConsumer.GetByte();
            CalibrationStep = (BatteryCalibrationStep) dataArrayConsumer.GetByte();
            VoltageMv = dataArrayConsumer.GetWord();
        }
        
        /// <summary>
        /// Three attempts and 1000 ms are this request's values for the base class's retry and
        /// timing settings.
        /// </summary>
        protected override int DefaultAttempts => 3;
    
        protected override int DefaultTimeMs => 1000;
    
        protected override System.Type DefaultResponse => typeof(CalibrateBatteryResponse);

        public override string ToString()
        {
            return base.ToString() + ", " +
                    $"Battery: {Battery}, " +
                    $"CalibrationStep: {CalibrationStep}, " +
                    $"VoltageMv: {VoltageMv}";
        }
    }
}
