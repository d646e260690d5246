/*
 * Returns the outcome of a scale gain calibration as a Response telegram of type
 * CalibrateScaleGain. It carries the load used, a result code, the calculated gain and the
 * calculated zero offset. The sending constructor sets each property and appends it at once, as
 * double word, byte, float and signed double word. The receiving constructor reads the same four
 * items in that order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibrateScaleGainResponse : Message
    {
        #region CTOR
        public CalibrateScaleGainResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint loadG, CalibrateGainResult result, float gainGPerCountGPerCount, int zeroOffsetGG)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibrateScaleGain);

            LoadG = loadG;
            dataBytes.AddDoubleWord(LoadG);
            Result = result;
            // The result enum is narrowed to one byte; decoding casts that byte back to
            // CalibrateGainResult.
            dataBytes.AddByte((byte)Result);
            CalculatedGainGPerCount = gainGPerCountGPerCount;
            dataBytes.AddFloat(CalculatedGainGPerCount);
            CalculatedZeroOffsetG = zeroOffsetGG;
            // The zero offset is signed, so it uses the signed double-word encoder and may be
            // negative.
            dataBytes.AddSignedDoubleWord(CalculatedZeroOffsetG);

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public CalibrateScaleGainResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
              : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            LoadG = data.GetDoubleWord();
            Result = (CalibrateGainResult)data.GetByte();
            CalculatedGainGPerCount = data.GetFloat();
            CalculatedZeroOffsetG = data.GetSignedDoubleWord();
        }
        #endregion CTOR

        #region PROPERTIES
        public uint LoadG { get; private set; }
        /// <summary>
        /// Result and the two calculated values have no setter, so only the constructors assign
        /// them.
        /// </summary>
        public CalibrateGainResult Result { get; }
        public float CalculatedGainGPerCount { get; }
        public int CalculatedZeroOffsetG { get; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, Load(g): {LoadG}, Result: {Result}, Calculated gain[g/count]: {CalculatedGainGPerCount}, Calculated zero offset: {CalculatedZeroOffsetG}";
        }
    }
}
