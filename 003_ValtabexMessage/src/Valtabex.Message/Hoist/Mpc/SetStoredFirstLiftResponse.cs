/*
 * Reply to SetStoredFirstLiftMessage that carries the same three FirstLift values, encoded the
 * same way but marked as MpcResponse. One constructor builds the payload from an array and calls
 * CreateMessage. The other reads the three values from received bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredFirstLiftResponse : Message
    {
        private const int FirstLiftMaxLength = 3;

        public SetStoredFirstLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] FirstLift)
            : base(destinationAddress, sourceAddress)
        {
            // The creator takes this response type, so the same message type with a different
            // telegram type tells reply apart from request.
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_FIRST_LIFT, TelegramType);
            // A FirstLift array with any length other than three throws ArgumentException.
            if (FirstLift.Length != FirstLiftMaxLength)
            {
                throw new ArgumentException($"FirstLift has length of {FirstLift.Length}, the expected length is {FirstLiftMaxLength}");
            }
            foreach (var val in FirstLift)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            // The caller's array is stored by reference once it has passed validation.
            this.FirstLift = FirstLift;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredFirstLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Decodes three double words into FirstLift, in payload order.
            FirstLift = dataArrayConsumer.GetDoubleWordArray(FirstLiftMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] FirstLift { get; }

        public override string ToString()
        {
            // Prints the values comma-separated, for example ", FirstLift: 1, 2, 3".
            return base.ToString() + ", FirstLift: " + string.Join(", ", FirstLift);
        }
    }
}
