/*
 * Carries the scale's answer to a debug measurement request: a signed weight in grams and six
 * one-byte status fields. One constructor encodes the values into a payload tagged
 * GetScaleDebugMeasurement, appends the scale CRC and assembles the message. The other constructor
 * decodes received bytes in the same field order. Both set the telegram type to Response, and the
 * properties are read-only after construction.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetScaleDebugMeasurementResponse : ScaleDataMessage
    {
        public GetScaleDebugMeasurementResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, Int32 weightInGrams, WeightMeasurementType measurementType, ScaleFault fault,
			WeightValueType weightValueType, WeightRange weightRange, ZeroWeightFlag zeroWeightFlag, 
			ScaleLimitFlag scaleLimitFlag)
			: base(destinationAddress, sourceAddress)
		{
			// Properties are set first because the encoding below reads them back, not the
			// parameters.
			WeightInGrams = weightInGrams;
			MeasurementType = measurementType;
            Fault = fault;
            WeightValueType = weightValueType;
            WeightRange = weightRange;
            ZeroWeightFlag = zeroWeightFlag;
            ScaleLimitFlag = scaleLimitFlag;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetScaleDebugMeasurement);
           
            // Layout after the type tag is a four-byte signed weight followed by six single bytes
            // in a fixed order, so the weight can be negative; for example, 1500 g is written as
            // the double word 1500. The decoding constructor depends on this exact order.
            dataArrayCreator.AddSignedDoubleWord(WeightInGrams);
            dataArrayCreator.AddByte((Byte) MeasurementType);
            dataArrayCreator.AddByte((Byte) Fault);
            dataArrayCreator.AddByte((Byte) WeightValueType);
            dataArrayCreator.AddByte((Byte) WeightRange);
            dataArrayCreator.AddByte((Byte) ZeroWeightFlag);
            dataArrayCreator.AddByte((Byte) ScaleLimitFlag);
            
            // AppendScaleDataCrc runs on the finished field bytes, so any field added later has to
            // go before this call.
            DataBytes = AppendScaleDataCrc(dataArrayCreator.DataBytes);

            TelegramType = TelegramType.Response;

            CreateMessage();
		}

        /// <summary>
        /// The bytes go to the base class, and DataBytes is then set from the same argument by the
        /// as cast, which gives null when it is not a List&lt;Byte&gt;.
        /// </summary>
        public GetScaleDebugMeasurementResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes)
			: base(destinationAddress, sourceAddress, dataBytes)
		{
			TelegramType = TelegramType.Response;

			DataBytes = dataBytes as List<Byte>;

			DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);
           
            // Fields are consumed in the order they are written above: weight first, then
            // measurement type, fault, value type, range, zero flag and limit flag. Any trailing
            // CRC bytes are not read here.
            WeightInGrams = dataArrayConsumer.GetSignedDoubleWord();
            // The enum casts accept any byte value, including values with no named member;
            // ToString then shows the number.
            MeasurementType = (WeightMeasurementType) dataArrayConsumer.GetByte();
            Fault = (ScaleFault) dataArrayConsumer.GetByte();
            WeightValueType = (WeightValueType) dataArrayConsumer.GetByte();
            WeightRange = (WeightRange) dataArrayConsumer.GetByte();
            ZeroWeightFlag = (ZeroWeightFlag) dataArrayConsumer.GetByte();
            ScaleLimitFlag = (ScaleLimitFlag) dataArrayConsumer.GetByte();

		}

		public Int32 WeightInGrams
		{
			get;
		}

        public WeightMeasurementType MeasurementType { get; }

        public ScaleFault Fault { get; }

        public WeightValueType WeightValueType { get; }

        public WeightRange WeightRange { get; }

        public ZeroWeightFlag ZeroWeightFlag { get; }

        public ScaleLimitFlag ScaleLimitFlag { get; }

		public override String ToString()
		{
			// Shown under the label Maximum weight flag, and the text ends with a trailing comma
			// and space.
			return
                $"{base.ToString()}" +
                "," + $"Weight(g) : {WeightInGrams}, " +
				$"Measurment type: {MeasurementType}, " +
				$"Fault: {Fault}, " +
				$"Weight value type: {WeightValueType}, " +
				$"Weight range: {WeightRange}, "+
                $"Zero weight flag: {ZeroWeightFlag}, " +
                $"Maximum weight flag: {ScaleLimitFlag}, ";
		}
    }
}
