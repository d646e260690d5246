/*
 * Carries five position-calibration parameters as a Normal CalibratePosition telegram: StopCode,
 * StableWatt, MaxWatt, TurboOnUp and ErrorMask. The sending constructor appends them as byte,
 * word, word, byte and double word, then assembles the message once DataBytes and TelegramType are
 * set. The receiving constructor walks a DataArrayConsumer through the payload in that same order.
 * Each Get call must therefore match the width and position of its Add call, or every later value
 * is misread.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibratePositionMessage : Message
    {
        #region CTOR
        public CalibratePositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte stopCode, ushort stableWatt, ushort maxWatt, byte turboOnUp, uint errorMask)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibratePosition);

            // Field widths differ, so this order fixes where each value sits in the payload.
            dataBytes.AddByte(stopCode);
            StopCode = stopCode;

            dataBytes.AddWord(stableWatt);
            StableWatt = stableWatt;

            dataBytes.AddWord(maxWatt);
            MaxWatt = maxWatt;

            dataBytes.AddByte(turboOnUp);
            TurboOnUp = turboOnUp;

            dataBytes.AddDoubleWord(errorMask);
            ErrorMask = errorMask;

            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public CalibratePositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
             : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            StopCode = data.GetByte();
            StableWatt = data.GetWord();
            MaxWatt = data.GetWord();
            TurboOnUp = data.GetByte();
            // ErrorMask is read last as a full uint, matching the final AddDoubleWord.
            ErrorMask = data.GetDoubleWord();
        }
        #endregion CTOR

        #region PROPERTIES
        public byte StopCode { get; private set; }
        public ushort StableWatt { get; private set; }
        public ushort MaxWatt { get; private set; }
        public byte TurboOnUp { get; private set; }
        public uint ErrorMask { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, StopCode: {StopCode}, StableWatt: {StableWatt}, MaxWatt: {MaxWatt}, TurboOnUp: {TurboOnUp}, ErrorMask: {ErrorMask}";
        }
    }
}
