/*
 * Sends a load in grams as a Normal CalibrateScaleZero telegram. The sending constructor writes
 * LoadG as a double word and assembles the message; the receiving one reads that double word back.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibrateScaleZeroMessage : Message
    {
        #region CTOR
        public CalibrateScaleZeroMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint loadG)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibrateScaleZero);

            // The property is set first and then encoded, so the payload holds exactly the stored
            // value.
            LoadG = loadG;
            dataBytes.AddDoubleWord(LoadG);

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public CalibrateScaleZeroMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
              : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            // One GetDoubleWord decodes every field this message has.
            LoadG = data.GetDoubleWord();
        }
        #endregion CTOR

        #region PROPERTIES
        public uint LoadG { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, Load(g): {LoadG}";
        }
    }
}
