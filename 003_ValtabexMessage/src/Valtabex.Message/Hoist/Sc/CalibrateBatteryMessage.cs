/*
 * Asks an SC to run a battery calibration step on one power channel at a given voltage in
 * millivolts. The sending constructor writes the channel byte, the step byte and then the voltage
 * word into a DataArrayCreator for SC_MESSAGE_CALIBRATE_BATTERY, and calls CreateMessage. The
 * receiving constructor reads the three fields back in that same order. CalibrateBatteryResponse
 * is declared as the reply type.
 */
using BatteryCalibrationStep = Valtabex.Message.Enums.Sc.BatteryCalibrationStep;
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class CalibrateBatteryMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give RequestMessage an attempt count of 3 and a time of 1000 ms.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(CalibrateBatteryResponse);

        public CalibrateBatteryMessage
        (
            DestinationAddress destinationAddress, 
            PowerChannel Channel, 
            BatteryCalibrationStep CalibrationStep, 
            UInt16 VoltageMv
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_CALIBRATE_BATTERY, TelegramType);

            // Both enums go out as single bytes, so their values must lie in 0–255.
            data.AddByte ((Byte) Channel        ); this.Channel         = Channel        ;
            data.AddByte ((Byte) CalibrationStep); this.CalibrationStep = CalibrationStep;
            // A 16-bit word holds 0–65535 mV. For example, 12600 mV is sent unchanged, but 70 V
            // could not be expressed.
            data.AddWord (VoltageMv             ); this.VoltageMv       = VoltageMv      ;

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public CalibrateBatteryMessage
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            DataBytes = dataBytes as List<Byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);

            // The reads go byte, byte, word, exactly as they were written. Reordering either side
            // would put the channel, step and voltage into the wrong fields.
            Channel = (PowerChannel) parser.GetByte();
            CalibrationStep = (BatteryCalibrationStep) parser.GetByte();
            VoltageMv = parser.GetWord();
        }

        public PowerChannel          Channel         { get; }
        public BatteryCalibrationStep CalibrationStep { get; }
        public UInt16                VoltageMv       { get; }

        public override String ToString() 
            => base.ToString() + ", " +
               $"Channel: {Channel}, " +
               $"CalibrationStep: {CalibrationStep}, " +
               $"VoltageMv: {VoltageMv}";
    }
}
