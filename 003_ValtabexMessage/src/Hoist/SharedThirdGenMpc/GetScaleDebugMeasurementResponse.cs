/*
 * Carries one scale weight reading plus six one-byte status fields as a response telegram built on
 * ScaleDataMessage. The sending constructor stores all seven values and writes them after the
 * message type. It then runs the bytes through the base class's AppendScaleDataCrc and calls
 * CreateMessage. The parsing constructor also hands the raw bytes to the ScaleDataMessage base,
 * then reads the fields back in the same order. Field order is the wire layout, so both
 * constructors must change together.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetScaleDebugMeasurementResponse : ScaleDataMessage
    {
        public int WeightInGrams { get; }
        public WeightMeasurementType MeasurementType { get; }
        public ScaleFault Fault { get; }
        public WeightValueType WeightValueType { get; }
        public WeightRange WeightRange { get; }
        public ZeroWeightFlag ZeroWeightFlag { get; }
        public ScaleLimitFlag ScaleLimitFlag { get; }

        /// <summary>
        /// The weight is a signed int, so a negative reading such as -250 grams is encoded as a
        /// signed double word and is not rejected.
        /// </summary>
        public GetScaleDebugMeasurementResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            int weightInGrams,
            WeightMeasurementType measurementType, ScaleFault fault,
            WeightValueType weightValueType, WeightRange weightRange,
            ZeroWeightFlag zeroWeightFlag, ScaleLimitFlag scaleLimitFlag)
            : base(destinationAddress, sourceAddress)
        {
            WeightInGrams = weightInGrams;
            MeasurementType = measurementType;
            Fault = fault;
            WeightValueType = weightValueType;
            WeightRange = weightRange;
            ZeroWeightFlag = zeroWeightFlag;
            ScaleLimitFlag = scaleLimitFlag;

            var da = new DataArrayCreator(
                MessageType.MESS_GET_SCALE_DEBUG_MEASUREMENT);
            // Layout after the message type: the signed double word weight, then measurement type,
            // fault, value type, range, zero flag and limit flag as one byte each. Each enum is
            // narrowed to a byte by its cast.
            da.AddSignedDoubleWord(WeightInGrams);
            da.AddByte((byte)MeasurementType);
            da.AddByte((byte)Fault);
            da.AddByte((byte)WeightValueType);
            da.AddByte((byte)WeightRange);
            da.AddByte((byte)ZeroWeightFlag);
            da.AddByte((byte)ScaleLimitFlag);

            // The field bytes pass through AppendScaleDataCrc before becoming DataBytes.
            // CreateMessage runs only after that, so it sees the final payload.
            DataBytes = AppendScaleDataCrc(da.DataBytes);

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetScaleDebugMeasurementResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress, dataBytes)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, TelegramType.Response);
            WeightInGrams = dc.GetSignedDoubleWord();
            // Casting a byte to an enum does not check that the value is a defined member. An
            // unknown code such as 200 is kept as its number, and ToString then prints the number.
            MeasurementType = (WeightMeasurementType) dc.GetByte();
            Fault = (ScaleFault) dc.GetByte();
            WeightValueType = (WeightValueType) dc.GetByte();
            WeightRange = (WeightRange) dc.GetByte();
            ZeroWeightFlag = (ZeroWeightFlag) dc.GetByte();
            ScaleLimitFlag = (ScaleLimitFlag) dc.GetByte();
        }

        public override string ToString()
        {
            return base.ToString() + "," +
                string.Format("Weight(g) : {0}, ", WeightInGrams) +
                string.Format("Measurment type: {0}, ", MeasurementType) +
                string.Format("Fault: {0}, ", Fault) +
                string.Format("Weight value type: {0}, ", WeightValueType) +
                string.Format("Weight range: {0}, ", WeightRange) +
                string.Format("Zero weight flag: {0}, ", ZeroWeightFlag) +
                string.Format("Maximum weight flag: {0}, ", ScaleLimitFlag);
        }
    }
}
