namespace Valtabex.Message.Hoist.Sc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    /// <summary>
    /// Response from SC, with the same data as the request message
    /// </summary>
    public class SetMotorCalibrationResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetMotorCalibrationResponse" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="GainMwPerKg">Calibrate value for weight measurements.</param>
        /// <param name="OffsetWatt">Calibrate value for weight measurement.</param>
        /// <param name="OverloadLimitWatt">Current Limit in watts indicating an overload condition was detected.</param>
        public SetMotorCalibrationResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ushort GainMwPerKg,
            ushort OffsetWatt,
            uint OverloadLimitWatt)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set first because the creator on the next line is built with it, and
            // the parsing constructor passes the same value to the consumer.
            TelegramType = TelegramType.ScResponse;
                // The payload is keyed by SC_MESSAGE_SET_MOTOR_CALIBRATION together with the
                // response telegram type.
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_MOTOR_CALIBRATION, TelegramType);
             // Fields are written in the order gain, offset, overload limit, and the parsing
             // constructor reads them back in that order, so the two constructors must change
             // together. Two words and a double word make the 8-byte payload: bytes 0-1, 2-3 and
             // 4-7.
             dataArrayCreator.AddWord(GainMwPerKg);
                this.GainMwPerKg = GainMwPerKg;
             dataArrayCreator.AddWord(OffsetWatt);
                this.OffsetWatt = OffsetWatt;
             dataArrayCreator.AddDoubleWord(OverloadLimitWatt);
                this.OverloadLimitWatt = OverloadLimitWatt;
            // DataBytes is assigned only after every field has been added, and CreateMessage is
            // called last so it works on the complete payload.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetMotorCalibrationResponse" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 8. 
        /// [byte 0:1] The calibrate value for the 1 kg. weight measurements.
        /// [byte 2:3] The calibrate value for the 0 kg. weight measurement.
        /// [byte 4:7] Current Limit in watts indicating an overload condition was detected.</param>
        public SetMotorCalibrationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // Reads must follow the write order of the building constructor: word, word,
                // double word.
                GainMwPerKg = dataArrayConsumer.GetWord();
                OffsetWatt = dataArrayConsumer.GetWord();
                OverloadLimitWatt = dataArrayConsumer.GetDoubleWord();
        }
        /// <summary>
        /// [byte 0:1] The calibrate value for the 1 kg. weight measurements.
        /// </summary>
        public ushort GainMwPerKg { get; }

        /// <summary>
        /// [byte 2:3] The calibrate value for the 0 kg. weight measurement.
        /// </summary>
        public ushort OffsetWatt { get; }

        /// <summary>
        /// [byte 4:7] Current Limit in watts indicating an overload condition was detected.
        /// </summary>
        public uint OverloadLimitWatt { get; }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents this instance.</returns>
        public override string ToString()
        {
            // The result is the base text followed by the three values as plain numbers, e.g.
            // "GainMwPerKg: 120, OffsetWatt: 5, OverloadLimitWatt: 900".
            return base.ToString() + ", "
               + $"GainMwPerKg: {GainMwPerKg}, "
               + $"OffsetWatt: {OffsetWatt}, "
               + $"OverloadLimitWatt: {OverloadLimitWatt}";
        }
    }
}
