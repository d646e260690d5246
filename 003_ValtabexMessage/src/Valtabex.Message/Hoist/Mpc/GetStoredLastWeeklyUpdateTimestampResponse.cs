/*
 * Holds a single uint, LastWeeklyUpdateTimestamp, for the reply to
 * MPC_MESSAGE_GET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP. Unlike the array replies, there is no
 * length check. The value goes into the payload as one double word and comes back out with one
 * GetDoubleWord call.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredLastWeeklyUpdateTimestampResponse : Message
    {
        public GetStoredLastWeeklyUpdateTimestampResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint LastWeeklyUpdateTimestamp) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP, TelegramType);
            // Exactly one double word is written, so any uint from 0 to 4294967295 is accepted as
            // is.
            dataArrayCreator.AddDoubleWord(LastWeeklyUpdateTimestamp);
            this.LastWeeklyUpdateTimestamp = LastWeeklyUpdateTimestamp;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredLastWeeklyUpdateTimestampResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads one double word from the data and keeps it as a raw uint, with no conversion
            // to a date.
            LastWeeklyUpdateTimestamp = dataArrayConsumer.GetDoubleWord();
        }
          
        public uint LastWeeklyUpdateTimestamp {get;}
        public override string ToString()
        {
            // Prints, for example, ", LastWeeklyUpdateTimestamp: 12345" after the base text.
            return $"{base.ToString()}, " + $"{"LastWeeklyUpdateTimestamp"}: {LastWeeklyUpdateTimestamp}";
        }
    }
}
