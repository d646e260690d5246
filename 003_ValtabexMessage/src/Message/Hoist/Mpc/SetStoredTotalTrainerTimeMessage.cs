/*
 * Builds and decodes the MPC request that sets the stored total trainer time, three unsigned
 * values, and names SetStoredTotalTrainerTimeResponse as its reply. Sending validates the count,
 * appends each value as a double word and completes the telegram. Receiving reads three double
 * words from a byte payload.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTotalTrainerTimeMessage : RequestMessage
    {
        private const int TotalTrainerTimeSMaxLength = 3;

        /// <summary>
        /// Three attempts and 1000 ms, matching the other set-stored requests here.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetStoredTotalTrainerTimeResponse);

        public SetStoredTotalTrainerTimeMessage(DestinationAddress destinationAddress, uint[] TotalTrainerTimeS)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // Uses the request telegram type; the matching response class builds with MpcResponse
            // and the same message type.
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TOTAL_TRAINER_TIME, TelegramType);
            if (TotalTrainerTimeS.Length != TotalTrainerTimeSMaxLength)
            {
                throw new ArgumentException($"TotalTrainerTimeS has length of {TotalTrainerTimeS.Length}, the expected length is {TotalTrainerTimeSMaxLength}");
            }
            foreach (var val in TotalTrainerTimeS)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            // The array is stored as given, without copying.
            this.TotalTrainerTimeS = TotalTrainerTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredTotalTrainerTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads a fixed three values; the count comes from the constant, not from the data.
            TotalTrainerTimeS = dataArrayConsumer.GetDoubleWordArray(TotalTrainerTimeSMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] TotalTrainerTimeS { get; }

        public override string ToString()
        {
            return base.ToString() + ", TotalTrainerTimeS: " + string.Join(", ", TotalTrainerTimeS);
        }
    }
}
