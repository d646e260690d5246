/*
 * Carries an Index byte followed by four word values (StableWeightWatt, TachoInc, TachoStable and
 * Speed) as a Normal CalibrateResult telegram. The sending constructor appends them in that order
 * and assembles the message. The receiving constructor reads them back through a DataArrayConsumer
 * in the same order, without calling CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibrateResultMessage : Message
    {
        #region CTOR
        public CalibrateResultMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte index, ushort stableWeightWatt, ushort tachoInc, ushort tachoStable, ushort speed)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibrateResult);

            // Index is the only byte field; the four values after it are all words, so a reader
            // must take one byte before the first GetWord.
            dataBytes.AddByte(index);
            Index = index;

            dataBytes.AddWord(stableWeightWatt);
            StableWeightWatt = stableWeightWatt;

            dataBytes.AddWord(tachoInc);
            TachoInc = tachoInc;

            dataBytes.AddWord(tachoStable);
            TachoStable = tachoStable;

            dataBytes.AddWord(speed);
            Speed = speed;

            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public CalibrateResultMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
             : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            // The as-cast yields null unless the caller passes a List<byte>.
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            Index = data.GetByte();
            StableWeightWatt = data.GetWord();
            // TachoInc and TachoStable are neighbouring words of the same width, so swapping them
            // in one constructor alone would silently exchange their values.
            TachoInc = data.GetWord();
            TachoStable = data.GetWord();
            Speed = data.GetWord();
        }
        #endregion CTOR

        #region PROPERTIES
        public byte Index { get; private set; }
        public ushort StableWeightWatt { get; private set; }
        public ushort TachoInc { get; private set; }
        public ushort TachoStable { get; private set; }
        public ushort Speed { get; private set; }

        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, Index: {Index}, StableWeightWatt: {StableWeightWatt}, TachoInc: {TachoInc}, TachoStable: {TachoStable}, Speed: {Speed}";
        }
    }
}
