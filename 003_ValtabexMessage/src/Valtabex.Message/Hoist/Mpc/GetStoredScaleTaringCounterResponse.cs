/*
 * Builds and parses the MPC response that holds the stored scale taring counter as three unsigned
 * 32-bit values. Building validates the array length, writes the values in order as double words
 * with DataArrayCreator, keeps the array and finishes with CreateMessage. Parsing wraps the
 * received bytes in a DataArrayConsumer and reads the same three double words back, so both paths
 * share one layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredScaleTaringCounterResponse : Message
    {
        private const int ScaleTaringCounterMaxLength = 3;

        public GetStoredScaleTaringCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] ScaleTaringCounter) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_SCALE_TARING_COUNTER, TelegramType);
            // The length must be exactly three, not merely at most three; one or four elements
            // throw ArgumentException.
            if (ScaleTaringCounter.Length != ScaleTaringCounterMaxLength)
            {
                throw new ArgumentException($"{nameof(ScaleTaringCounter)} has length of {ScaleTaringCounter.Length}, the expected length is {ScaleTaringCounterMaxLength}");
            }
            foreach (var value in ScaleTaringCounter)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.ScaleTaringCounter = ScaleTaringCounter;
            DataBytes = dataArrayCreator.DataBytes;
            // CreateMessage runs last, after TelegramType and DataBytes already hold the finished
            // payload.
            CreateMessage();
        }
        
        public GetStoredScaleTaringCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads three double words in the order the building constructor wrote them, and does
            // not call CreateMessage.
            ScaleTaringCounter = dataArrayConsumer.GetDoubleWordArray(ScaleTaringCounterMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] ScaleTaringCounter {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"ScaleTaringCounter: {String.Join(", ", ScaleTaringCounter)}";
        }
    }
}
