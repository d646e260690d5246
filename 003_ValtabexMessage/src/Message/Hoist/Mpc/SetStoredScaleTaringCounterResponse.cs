/*
 * Represents the MPC reply to a set-stored scale taring counter request, holding exactly three
 * unsigned values. One constructor packs the values as double words and finishes the telegram; the
 * other decodes three double words from received bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredScaleTaringCounterResponse : Message
    {
        private const int ScaleTaringCounterMaxLength = 3;

        public SetStoredScaleTaringCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] ScaleTaringCounter)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_SCALE_TARING_COUNTER, TelegramType);
            // A wrong count throws before anything is stored; for example, a two-element array
            // fails with "has length of 2, the expected length is 3".
            if (ScaleTaringCounter.Length != ScaleTaringCounterMaxLength)
            {
                throw new ArgumentException($"ScaleTaringCounter has length of {ScaleTaringCounter.Length}, the expected length is {ScaleTaringCounterMaxLength}");
            }
            foreach (var val in ScaleTaringCounter)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            // The caller's array is kept, not copied, so later edits to it show here and in
            // ToString but not in DataBytes.
            this.ScaleTaringCounter = ScaleTaringCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredScaleTaringCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly three double words, in order, into a new array.
            ScaleTaringCounter = dataArrayConsumer.GetDoubleWordArray(ScaleTaringCounterMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] ScaleTaringCounter { get; }

        public override string ToString()
        {
            // For {1, 2, 3} this appends ", ScaleTaringCounter: 1, 2, 3".
            return base.ToString() + ", ScaleTaringCounter: " + string.Join(", ", ScaleTaringCounter);
        }
    }
}
