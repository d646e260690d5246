/*
 * Sends a load value in grams as a Normal CalibrateLoad telegram. The sending constructor writes
 * LoadGrams as a double word and assembles the message. The receiving constructor reads one double
 * word back into the same property.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibrateLoadMessage : Message
    {
        #region CTOR
        public CalibrateLoadMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint loadGrams)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibrateLoad);

            // A uint fills the double word, so loads from 0 up to 4294967295 g can be encoded.
            dataBytes.AddDoubleWord(loadGrams);
            LoadGrams = loadGrams; 

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public CalibrateLoadMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
              : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            // Reads exactly one double word; this constructor consumes nothing after it.
            LoadGrams = data.GetDoubleWord();
        }
        #endregion CTOR

        #region PROPERTIES
        public uint LoadGrams { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, LoadGrams: {LoadGrams}";
        }
    }
}
