/*
 * Builds and parses the MPC response that holds the stored total horizontal time as three unsigned
 * 32-bit values. The value constructor checks the count, writes each value as a double word with
 * DataArrayCreator, stores the array, sets DataBytes and calls CreateMessage in that order. The
 * byte constructor reads three double words back from received data through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredTotalHorizontalTimeResponse : Message
    {
        private const int TotalHorizontalTimeSMaxLength = 3;

        public GetStoredTotalHorizontalTimeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] TotalHorizontalTimeS) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_TOTAL_HORIZONTAL_TIME, TelegramType);
            // The check comes after the DataArrayCreator is made but before any value is written,
            // so a wrong count throws and leaves no partial payload in DataBytes.
            if (TotalHorizontalTimeS.Length != TotalHorizontalTimeSMaxLength)
            {
                throw new ArgumentException($"{nameof(TotalHorizontalTimeS)} has length of {TotalHorizontalTimeS.Length}, the expected length is {TotalHorizontalTimeSMaxLength}");
            }
            foreach (var value in TotalHorizontalTimeS)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.TotalHorizontalTimeS = TotalHorizontalTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            // Called only once DataBytes holds all three written values.
            CreateMessage();
        }
        
        public GetStoredTotalHorizontalTimeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            TotalHorizontalTimeS = dataArrayConsumer.GetDoubleWordArray(TotalHorizontalTimeSMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] TotalHorizontalTimeS {get;}
        public override string ToString()
        {
            // For values 10, 20 and 30 this appends "TotalHorizontalTimeS: 10, 20, 30" after the
            // base text.
            return $"{base.ToString()}, " + $"TotalHorizontalTimeS: {String.Join(", ", TotalHorizontalTimeS)}";
        }
    }
}
