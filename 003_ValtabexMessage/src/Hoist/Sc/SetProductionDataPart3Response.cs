namespace Valtabex.Message.Hoist.Sc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Enums;
    using HoistParser;

    /// <summary>
    /// Response from SC, with the same data as the request message
    /// </summary>
    public class SetProductionDataPart3Response : Message
    {
        private const int BatteryCalibrationOffsetMaxLength = 2;
        private const int BatteryCalibrationGainMaxLength = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart3Response" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="BatteryCalibrationOffset">[2 Signed] The calibrated offset value for battery voltage</param>
        /// <param name="BatteryCalibrationGain">[2 Float] The calibrated gain value for battery voltage</param>
        public SetProductionDataPart3Response(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            int[] BatteryCalibrationOffset,
            float[] BatteryCalibrationGain)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set before the creator, which takes it. ScResponse with the same
            // message type separates this from the request.
            TelegramType = TelegramType.ScResponse;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_3, TelegramType);
                // A count other than two throws ArgumentException before anything is written, and
                // a null array throws NullReferenceException here.
                if (BatteryCalibrationOffset.Length != 2)
                    throw new ArgumentException($"BatteryCalibrationOffset has length of {BatteryCalibrationOffset.Length}, the expected length is {2}");
                // Signed double words keep the sign of negative offsets.
                foreach (int _BatteryCalibrationOffset in BatteryCalibrationOffset)
                   dataArrayCreator.AddSignedDoubleWord(_BatteryCalibrationOffset);
                // The array is stored by reference, so later edits to it do not reach DataBytes.
                this.BatteryCalibrationOffset = BatteryCalibrationOffset;
                // A gain count other than two also throws, so construction never completes with
                // half a payload.
                if (BatteryCalibrationGain.Length != 2)
                    throw new ArgumentException($"BatteryCalibrationGain has length of {BatteryCalibrationGain.Length}, the expected length is {2}");
                foreach (float _BatteryCalibrationGain in BatteryCalibrationGain)
                   dataArrayCreator.AddFloat(_BatteryCalibrationGain);
                this.BatteryCalibrationGain = BatteryCalibrationGain;
            // CreateMessage runs only after all four values are in DataBytes.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart3Response" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 6. 
        /// [byte* 0:1;2:3] The calibrated offset value for battery voltage. 
        /// [byte 4:7;8:11] The calibrated gain value for battery voltage</param>
        public SetProductionDataPart3Response(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // Two signed double words, then two floats: the same order and counts as the
                // building constructor.
                BatteryCalibrationOffset = dataArrayConsumer.GetSignedDoubleWordArray(2).ToArray();
                BatteryCalibrationGain = dataArrayConsumer.GetFloatArray(2).ToArray();
        }

        /// <summary>
        /// [2 Signed] The calibrated offset value for battery voltage
        /// </summary>
        [Description("2")]
        public int[] BatteryCalibrationOffset { get; }

        /// <summary>
        /// [2 Float] The calibrated gain value for battery voltage
        /// </summary>
        [Description("2")]
        public float[] BatteryCalibrationGain { get; }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents this instance.</returns>
        public override string ToString()
        {
            // Elements are joined with ", " and formatted with the current culture.
            return base.ToString() + ", "
               + $"BatteryCalibrationOffset: {string.Join(", ", BatteryCalibrationOffset)}, "
               + $"BatteryCalibrationGain: {string.Join(", ", BatteryCalibrationGain)}";
        }
    }
}
