/*
 * Reports a scale zero calibration as a Response telegram of the CalibrateScaleZero type, carrying
 * the load in grams and a CalibrateZeroResult code. The sending constructor appends the load as a
 * double word and the result as one byte, then assembles the message. The receiving constructor
 * reads them back in that order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibrateScaleZeroResponse : Message
    {
        #region CTOR
        public CalibrateScaleZeroResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint loadG, CalibrateZeroResult result)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibrateScaleZero);

            LoadG = loadG;
            dataBytes.AddDoubleWord(LoadG);
            Result = result;
            // The enum is cast to a byte, so only values from 0 to 255 survive the round trip.
            dataBytes.AddByte((byte)Result);

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public CalibrateScaleZeroResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
           : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            LoadG = data.GetDoubleWord();
            // A byte with no matching member still casts to CalibrateZeroResult and prints as a
            // number.
            Result = (CalibrateZeroResult)data.GetByte();
        }
        #endregion CTOR

        #region PROPERTIES
        public uint LoadG { get; private set; }
        public CalibrateZeroResult Result { get; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, Load(g): {LoadG}, Result: {Result}";
        }
    }
}
