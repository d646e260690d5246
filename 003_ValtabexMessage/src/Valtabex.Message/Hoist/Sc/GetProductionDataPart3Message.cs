/*
 * Defines the request for the third block of production data and its reply, which carries battery
 * calibration values. The request holds only its message type and declares three attempts, a 1000
 * ms time value and GetProductionDataPart3Response as the reply type. The reply payload is two
 * signed double words of offset followed by two floats of gain. The field constructor checks each
 * array's length, appends its values and calls CreateMessage. The byte constructor reads both
 * arrays back in that order, using counts taken from the same constants.
 */
#pragma warning disable CS1591

using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Exceptions;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    #region Request
    public partial class GetProductionDataPart3Message : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetProductionDataPart3Response);

        public GetProductionDataPart3Message(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_3, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Passes only the destination to the base and skips CreateMessage, so the received bytes
        /// are kept unparsed.
        /// </summary>
        public GetProductionDataPart3Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
           base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
    #endregion
    #region Response
    public partial class GetProductionDataPart3Response : Message
    {
        public GetProductionDataPart3Response(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    int[] BatteryCalibrationOffset, float[] BatteryCalibrationGain) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_3, TelegramType);

            // Offsets are checked before any are appended; an array of three offsets throws and
            // reports the expected length 2.
            if (BatteryCalibrationOffset.Length != BatteryCalibrationOffsetMaxLength)
                throw new ArgumentException("BatteryCalibrationOffset has length of " + BatteryCalibrationOffset.Length + ", the expected length is " + BatteryCalibrationOffsetMaxLength);
            foreach(var val in BatteryCalibrationOffset){
                // Offsets are signed, so they go through AddSignedDoubleWord rather than the
                // unsigned AddDoubleWord used for other fields.
                data.AddSignedDoubleWord(val);
            }
            this.BatteryCalibrationOffset = BatteryCalibrationOffset;
            if (BatteryCalibrationGain.Length != BatteryCalibrationGainMaxLength)
                throw new ArgumentException("BatteryCalibrationGain has length of " + BatteryCalibrationGain.Length + ", the expected length is " + BatteryCalibrationGainMaxLength);
            foreach(var val in BatteryCalibrationGain){
                // Gains are appended as floats after both offsets, so the payload runs offset,
                // offset, gain, gain.
                data.AddFloat(val);
            }
            this.BatteryCalibrationGain = BatteryCalibrationGain;


            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetProductionDataPart3Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            // The signed and float array reads must stay in this order and with these counts to
            // match the layout written above.
            BatteryCalibrationOffset = data.GetSignedDoubleWordArray(BatteryCalibrationOffsetMaxLength).ToArray();
            BatteryCalibrationGain = data.GetFloatArray(BatteryCalibrationGainMaxLength).ToArray();
        }

        [Description("2")]
        public int[] BatteryCalibrationOffset { get; }
        [Description("2")]
        public float[] BatteryCalibrationGain { get; }
        public override string ToString()
        {
            // Float gains print with the default float formatting that string.Join uses.
            return base.ToString() +
                ", BatteryCalibrationOffset: " + string.Join(", ", BatteryCalibrationOffset) +
                ", BatteryCalibrationGain: " + string.Join(", ", BatteryCalibrationGain);
        }

        #region Constants
        const int BatteryCalibrationOffsetMaxLength = 2;
        const int BatteryCalibrationGainMaxLength = 2;
        #endregion

    }
    #endregion
}
