/*
 * Builds and decodes the MPC request that sets the stored total lift time as three unsigned
 * values. When sending, the array length is checked, each value becomes a double word, and the
 * telegram is completed. When receiving, three double words are read from the given bytes into the
 * property.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTotalLiftTimeMessage : RequestMessage
    {
        private const int TotalLiftTimeSMaxLength = 3;

        /// <summary>
        /// Base defaults for this request: three attempts, 1000 ms, and
        /// SetStoredTotalLiftTimeResponse as the reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetStoredTotalLiftTimeResponse);

        public SetStoredTotalLiftTimeMessage(DestinationAddress destinationAddress, uint[] TotalLiftTimeS)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME, TelegramType);
            // A null array fails here with NullReferenceException, and any length other than three
            // throws ArgumentException.
            if (TotalLiftTimeS.Length != TotalLiftTimeSMaxLength)
            {
                throw new ArgumentException($"TotalLiftTimeS has length of {TotalLiftTimeS.Length}, the expected length is {TotalLiftTimeSMaxLength}");
            }
            foreach (var val in TotalLiftTimeS)
            {
                // Values go out in array order, so index 0 becomes the first double word of the
                // payload.
                dataArrayCreator.AddDoubleWord(val);
            }
            this.TotalLiftTimeS = TotalLiftTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredTotalLiftTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads the values back in the same order the sending side wrote them.
            TotalLiftTimeS = dataArrayConsumer.GetDoubleWordArray(TotalLiftTimeSMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] TotalLiftTimeS { get; }

        public override string ToString()
        {
            return base.ToString() + ", TotalLiftTimeS: " + string.Join(", ", TotalLiftTimeS);
        }
    }
}
