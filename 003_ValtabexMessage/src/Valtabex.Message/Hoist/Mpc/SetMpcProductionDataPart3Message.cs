/*
 * Builds or parses the third part of MPC production data: two ADC calibration offsets as signed
 * 32-bit integers and two gains as floats. Building checks that each array has exactly two
 * elements, writes the offsets and then the gains, and calls CreateMessage. Parsing reads two
 * signed double words and two floats in that order. The arrays passed in are kept as the property
 * values.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetMpcProductionDataPart3Message : RequestMessage
    {
        private const int AdcCalibrationOffsetMaxLength = 2;
        private const int AdcCalibrationGainMaxLength = 2;

        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetMpcProductionDataPart3Response);

        public SetMpcProductionDataPart3Message(DestinationAddress destinationAddress, Int32[] AdcCalibrationOffset, float[] AdcCalibrationGain) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_3, TelegramType);

            // A wrong length throws before the message is built. For an offset array of 3 items
            // the text reads "AdcCalibrationOffset has length of 3, the expected length is 2". A
            // null array throws on .Length.
            if (AdcCalibrationOffset.Length != 2)
                throw new ArgumentException("AdcCalibrationOffset has length of " + AdcCalibrationOffset.Length.ToString() +", the expected length is " + 2.ToString());

            foreach (var x in AdcCalibrationOffset)
            {
                tempDataBytes.AddSignedDoubleWord(x);
            }

            // The caller's array is stored by reference, so later changes to it show through the
            // property but not in the bytes already written.
            this.AdcCalibrationOffset = AdcCalibrationOffset;

            if (AdcCalibrationGain.Length != 2)
                throw new ArgumentException("AdcCalibrationGain has length of " + AdcCalibrationGain.Length.ToString() +", the expected length is " + 2.ToString());

            foreach (var x in AdcCalibrationGain)
            {
                tempDataBytes.AddFloat(x);
            }

            this.AdcCalibrationGain = AdcCalibrationGain;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetMpcProductionDataPart3Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            // The counts of 2 here must match the length checks in the building constructor.
            // ToArray turns the returned sequences into arrays.
            AdcCalibrationOffset = tempDataBytes.GetSignedDoubleWordArray(2).ToArray();

            AdcCalibrationGain = tempDataBytes.GetFloatArray(2).ToArray();
        }

        /// <summary>
        /// The Description attribute records the element count 2 as metadata.
        /// </summary>
        [Description("2")]
        public Int32[] AdcCalibrationOffset { get; }
        [Description("2")]
        public float[] AdcCalibrationGain { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"AdcCalibrationOffset: " + string.Join(", ", AdcCalibrationOffset) + ", " +
                $"AdcCalibrationGain: " + string.Join(", ", AdcCalibrationGain)
                ;
        }
    }
}
