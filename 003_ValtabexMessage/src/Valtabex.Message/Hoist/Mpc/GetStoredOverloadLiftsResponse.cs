/*
 * Builds and parses the MPC response that carries the stored overload lift values as exactly three
 * unsigned 32-bit numbers. The value constructor checks the count, appends each value as a double
 * word through DataArrayCreator, stores the array and then calls CreateMessage. The byte
 * constructor goes the other way and reads three double words back from received payload bytes
 * through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredOverloadLiftsResponse : Message
    {
        private const int OverloadLiftsMaxLength = 3;

        public GetStoredOverloadLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] OverloadLifts) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_OVERLOAD_LIFTS, TelegramType);
            // The count must match exactly; an array of two values throws an ArgumentException
            // reading "OverloadLifts has length of 2, the expected length is 3" before anything is
            // stored.
            if (OverloadLifts.Length != OverloadLiftsMaxLength)
            {
                throw new ArgumentException($"{nameof(OverloadLifts)} has length of {OverloadLifts.Length}, the expected length is {OverloadLiftsMaxLength}");
            }
            foreach (var value in OverloadLifts)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The caller's array is kept by reference, so later edits to it show through the
            // property.
            this.OverloadLifts = OverloadLifts;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredOverloadLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            OverloadLifts = dataArrayConsumer.GetDoubleWordArray(OverloadLiftsMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] OverloadLifts {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"OverloadLifts: {String.Join(", ", OverloadLifts)}";
        }
    }
}
