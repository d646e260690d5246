/*
 * Maps seven ushort values in LiftsLastWeek to and from the payload of
 * MPC_MESSAGE_GET_STORED_LIFTS_LAST_WEEK. It differs from the three-value replies in both count
 * and width. Values are written with AddWord and read with GetWordArray instead of the double-word
 * calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredLiftsLastWeekResponse : Message
    {
        /// <summary>
        /// Seven entries are required, so an array of six or eight throws ArgumentException.
        /// </summary>
        private const int LiftsLastWeekMaxLength = 7;

        public GetStoredLiftsLastWeekResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, ushort[] LiftsLastWeek) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_LIFTS_LAST_WEEK, TelegramType);
            if (LiftsLastWeek.Length != LiftsLastWeekMaxLength)
            {
                throw new ArgumentException($"{nameof(LiftsLastWeek)} has length of {LiftsLastWeek.Length}, the expected length is {LiftsLastWeekMaxLength}");
            }
            foreach (var value in LiftsLastWeek)
            {
                // Each ushort is appended as one word, in array order.
                dataArrayCreator.AddWord(value);
            }

            this.LiftsLastWeek = LiftsLastWeek;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredLiftsLastWeekResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // This must stay the word reader with a count of 7 so that decoding matches AddWord on
            // the encoding side.
            LiftsLastWeek = dataArrayConsumer.GetWordArray(LiftsLastWeekMaxLength).ToArray();
        }
          
        /// <summary>
        /// The text "7" must match LiftsLastWeekMaxLength.
        /// </summary>
        [Description("7")]
        public ushort[] LiftsLastWeek {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"LiftsLastWeek: {String.Join(", ", LiftsLastWeek)}";
        }
    }
}
