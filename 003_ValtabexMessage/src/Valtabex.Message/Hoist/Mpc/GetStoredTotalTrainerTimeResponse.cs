/*
 * Builds and parses the MPC response that carries the stored total trainer time as three unsigned
 * 32-bit values. The value constructor checks the count, appends each value as a double word with
 * DataArrayCreator, stores the array and calls CreateMessage. The byte constructor reads three
 * double words from the received payload through DataArrayConsumer into the same property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredTotalTrainerTimeResponse : Message
    {
        private const int TotalTrainerTimeSMaxLength = 3;

        public GetStoredTotalTrainerTimeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] TotalTrainerTimeS) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_TOTAL_TRAINER_TIME, TelegramType);
            // Any count other than three throws ArgumentException; with four values the message
            // reads "TotalTrainerTimeS has length of 4, the expected length is 3".
            if (TotalTrainerTimeS.Length != TotalTrainerTimeSMaxLength)
            {
                throw new ArgumentException($"{nameof(TotalTrainerTimeS)} has length of {TotalTrainerTimeS.Length}, the expected length is {TotalTrainerTimeSMaxLength}");
            }
            foreach (var value in TotalTrainerTimeS)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The array is stored only after every value has been written.
            this.TotalTrainerTimeS = TotalTrainerTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredTotalTrainerTimeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            TotalTrainerTimeS = dataArrayConsumer.GetDoubleWordArray(TotalTrainerTimeSMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] TotalTrainerTimeS {get;}
        public override string ToString()
        {
            // String.Join puts the three values after the base text, separated by commas, for
            // example "TotalTrainerTimeS: 5, 0, 7".
            return $"{base.ToString()}, " + $"TotalTrainerTimeS: {String.Join(", ", TotalTrainerTimeS)}";
        }
    }
}
