/*
 * MPC response with FirstLift stored as three 32-bit values. The sending constructor validates the
 * length, adds the values as double words in order, then builds the telegram. The receiving
 * constructor reads three double words from the data bytes. ToString joins the values with commas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredFirstLiftResponse : Message
    {
        private const int FirstLiftMaxLength = 3;

        public GetStoredFirstLiftResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] FirstLift) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_FIRST_LIFT, TelegramType);
            // Any count other than three throws ArgumentException before encoding, e.g. an empty
            // array reports length 0.
            if (FirstLift.Length != FirstLiftMaxLength)
            {
                throw new ArgumentException($"{nameof(FirstLift)} has length of {FirstLift.Length}, the expected length is {FirstLiftMaxLength}");
            }
            foreach (var value in FirstLift)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The array is kept by reference, not copied, so the property follows any later
            // changes the caller makes to it.
            this.FirstLift = FirstLift;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredFirstLiftResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // A sequence that is not a List<byte> becomes null here before it is parsed.
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            FirstLift = dataArrayConsumer.GetDoubleWordArray(FirstLiftMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] FirstLift {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"FirstLift: {String.Join(", ", FirstLift)}";
        }
    }
}
