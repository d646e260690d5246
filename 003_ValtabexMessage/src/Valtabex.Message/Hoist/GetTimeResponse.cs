/*
 * Builds and parses the reply to a time request: a Response telegram of type MESS_GET_TIME
 * carrying two unsigned 32-bit values, date first and then time. The building constructor appends
 * both with AddDoubleWord and calls CreateMessage. The parsing constructor reads them back with
 * GetDoubleWord in the same order, so the two constructors must stay aligned.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTimeResponse : Message
    {
        #region Constructors

        public GetTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint date,
            uint time) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_GET_TIME);

            // Date is written first; swapping it with the time write would make parsed replies
            // report each value in the other's place.
            dataArrayCreator.AddDoubleWord(date);
            Date = date;

            dataArrayCreator.AddDoubleWord(time);
            Time = time;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // Reads the fields one after another, so each GetDoubleWord call below takes the next
            // value.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            Date = dataArrayConsumer.GetDoubleWord();
            Time = dataArrayConsumer.GetDoubleWord();
        }

        #endregion

        #region Properties

        public uint Date { get; private set; }

        public uint Time { get; private set; }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}, Date: {Date}, Time: {Time}";
        }

        #endregion
    }
}
