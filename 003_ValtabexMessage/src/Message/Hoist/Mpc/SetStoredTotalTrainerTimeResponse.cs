/*
 * Represents the MPC reply to the set-stored total trainer time request, with the same three-value
 * payload as that request. The value constructor checks the values, packs them as double words and
 * completes the telegram. The byte constructor decodes them from received data.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTotalTrainerTimeResponse : Message
    {
        private const int TotalTrainerTimeSMaxLength = 3;

        /// <summary>
        /// Both addresses are passed to the base here, whereas the request passes only the
        /// destination.
        /// </summary>
        public SetStoredTotalTrainerTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TotalTrainerTimeS)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TOTAL_TRAINER_TIME, TelegramType);
            if (TotalTrainerTimeS.Length != TotalTrainerTimeSMaxLength)
            {
                // For example, an empty array throws "has length of 0, the expected length is 3".
                throw new ArgumentException($"TotalTrainerTimeS has length of {TotalTrainerTimeS.Length}, the expected length is {TotalTrainerTimeSMaxLength}");
            }
            foreach (var val in TotalTrainerTimeS)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            this.TotalTrainerTimeS = TotalTrainerTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredTotalTrainerTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            // This differs from the request only in the telegram type.
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            TotalTrainerTimeS = dataArrayConsumer.GetDoubleWordArray(TotalTrainerTimeSMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] TotalTrainerTimeS { get; }

        public override string ToString()
        {
            // For example, ", TotalTrainerTimeS: 60, 120, 180".
            return base.ToString() + ", TotalTrainerTimeS: " + string.Join(", ", TotalTrainerTimeS);
        }
    }
}
