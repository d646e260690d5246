/*
 * Represents the MPC reply to a set-stored total horizontal time request, holding three unsigned
 * values. The value constructor validates them and packs them as double words before completing
 * the telegram. The byte constructor decodes the same three values from a received payload.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTotalHorizontalTimeResponse : Message
    {
        /// <summary>
        /// The length check and the parse call both use this constant, while the Description
        /// attribute repeats it as the literal "3"; keep all three in step.
        /// </summary>
        private const int TotalHorizontalTimeSMaxLength = 3;

        public SetStoredTotalHorizontalTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TotalHorizontalTimeS)
            : base(destinationAddress, sourceAddress)
        {
            // This is set first because DataArrayCreator and DataArrayConsumer both take the
            // telegram type.
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TOTAL_HORIZONTAL_TIME, TelegramType);
            if (TotalHorizontalTimeS.Length != TotalHorizontalTimeSMaxLength)
            {
                throw new ArgumentException($"TotalHorizontalTimeS has length of {TotalHorizontalTimeS.Length}, the expected length is {TotalHorizontalTimeSMaxLength}");
            }
            foreach (var val in TotalHorizontalTimeS)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            this.TotalHorizontalTimeS = TotalHorizontalTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            // Runs last, once DataBytes holds every packed value.
            CreateMessage();
        }

        public SetStoredTotalHorizontalTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            TotalHorizontalTimeS = dataArrayConsumer.GetDoubleWordArray(TotalHorizontalTimeSMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] TotalHorizontalTimeS { get; }

        public override string ToString()
        {
            // The three values print comma-separated, for example "10, 20, 30".
            return base.ToString() + ", TotalHorizontalTimeS: " + string.Join(", ", TotalHorizontalTimeS);
        }
    }
}
