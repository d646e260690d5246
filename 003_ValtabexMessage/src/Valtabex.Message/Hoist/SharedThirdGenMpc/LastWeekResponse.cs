/*
 * Carries the last-week report: one word, LastWeek, followed by exactly seven words, AvgLift. The
 * value constructor checks the count, encodes both fields with DataArrayCreator, and finalizes the
 * frame through CreateMessage. The byte-list constructor reads one word and then a fixed
 * seven-word array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class LastWeekResponse : Message
    {
        /// <summary>
        /// This fixed count of AvgLift entries is used both to check outgoing data and as the read
        /// length for incoming data.
        /// </summary>
        private const int ArrayLength = 7;

        public LastWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort lastWeek,
            IReadOnlyList<ushort> avgLift) : base(destinationAddress, sourceAddress)
        {
            // For example, passing six values throws an ArgumentException with "Length is not 7 it
            // is 6" before any bytes are built. A null list fails on Count.
            if (avgLift.Count != ArrayLength)
            {
                throw new ArgumentException("Length is not " + ArrayLength + " it is " + avgLift.Count);
            }

            var creator = new DataArrayCreator(MessageType.MESS_LAST_WEEK);

            creator.AddWord(lastWeek);
            LastWeek = lastWeek;

            creator.AddWordArray(avgLift);
            // AvgLift stores the caller's list reference itself, not a new list.
            AvgLift = avgLift;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public LastWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            LastWeek = consumer.GetWord();
            AvgLift = consumer.GetWordArray(ArrayLength);
        }

        public ushort LastWeek { get; private set; }
        
        /// <summary>
        /// The Description text matches ArrayLength.
        /// </summary>
        [Description("7")]
        public IEnumerable<ushort> AvgLift { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, " +
                   $"LastWeek: {LastWeek}, " +
                   $"AvgLift: {string.Join(",", AvgLift)}";
        }
    }
}
