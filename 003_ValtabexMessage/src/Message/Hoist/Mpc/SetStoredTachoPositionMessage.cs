/*
 * Builds and decodes the MPC request that sets the stored tacho position, a single unsigned 32-bit
 * value. The sending constructor writes it as one double word and completes the telegram; the
 * receiving constructor reads one double word back.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTachoPositionMessage : RequestMessage
    {

        /// <summary>
        /// These are the same request defaults as the other set-stored messages: three attempts,
        /// 1000 ms, and SetStoredTachoPositionResponse as the reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetStoredTachoPositionResponse);

        public SetStoredTachoPositionMessage(DestinationAddress destinationAddress, uint Tacho)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TACHO_POSITION, TelegramType);
            // No range check is needed here, because a uint is the same 32 bits that one double
            // word holds.
            dataArrayCreator.AddDoubleWord(Tacho);
            this.Tacho = Tacho;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredTachoPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            Tacho = dataArrayConsumer.GetDoubleWord();
        }
        public uint Tacho { get; }

        public override string ToString()
        {
            // For example, Tacho 1200 gives ", Tacho: 1200" after the base text.
            return base.ToString() + ", " +
                $"Tacho: {Tacho}";
        }
    }
}
