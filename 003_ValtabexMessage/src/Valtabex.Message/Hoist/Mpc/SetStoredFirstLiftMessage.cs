/*
 * Request telegram that writes three FirstLift values for MPC_MESSAGE_SET_STORED_FIRST_LIFT. The
 * array constructor validates and encodes the values and calls CreateMessage. The byte constructor
 * decodes the same layout from received data. DefaultResponse links the request to
 * SetStoredFirstLiftResponse, which uses the same three-double-word layout under the response
 * telegram type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredFirstLiftMessage : RequestMessage
    {
        private const int FirstLiftMaxLength = 3;

        /// <summary>
        /// Base request settings: 3 attempts and a time value of 1000.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        /// <summary>
        /// Names SetStoredFirstLiftResponse as the reply type expected for this request.
        /// </summary>
        protected override System.Type DefaultResponse => typeof(SetStoredFirstLiftResponse);

        public SetStoredFirstLiftMessage(DestinationAddress destinationAddress, uint[] FirstLift)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_FIRST_LIFT, TelegramType);
            // Exactly three values are required, and any other length throws before any value is
            // appended.
            if (FirstLift.Length != FirstLiftMaxLength)
            {
                throw new ArgumentException($"FirstLift has length of {FirstLift.Length}, the expected length is {FirstLiftMaxLength}");
            }
            foreach (var val in FirstLift)
            {
                // Each value is appended as a double word, in array order.
                dataArrayCreator.AddDoubleWord(val);
            }
            this.FirstLift = FirstLift;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredFirstLiftMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads back the same three double words that the array constructor writes.
            FirstLift = dataArrayConsumer.GetDoubleWordArray(FirstLiftMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] FirstLift { get; }

        public override string ToString()
        {
            // For {2, 0, 6} this returns the base text followed by ", FirstLift: 2, 0, 6".
            return base.ToString() + ", FirstLift: " + string.Join(", ", FirstLift);
        }
    }
}
