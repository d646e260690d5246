/*
 * Builds and decodes the MPC request that stores battery states: a fixed array of exactly two
 * BatteryState values, each encoded as one byte. The building constructor rejects any other length
 * before writing, so the payload is always two bytes. The parsing constructor reads exactly two
 * bytes and casts each one back to the enum. The expected reply is SetStoredBatteryStateResponse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredBatteryStateMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetStoredBatteryStateResponse);

        /// <summary>
        /// Fixed element count for both encoding and decoding; the Description attribute repeats it
        /// as "2", so change both together.
        /// </summary>
        private const int BatteryStateMaxLength = 2;
        [Description(("2"))]
        public Valtabex.Message.Enums.BatteryState[] BatteryState { get; }

        public SetStoredBatteryStateMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.BatteryState[] BatteryState)
            : base(destinationAddress)
        {

            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_STORED_BATTERY_STATE, TelegramType);
            // For example, a three-element array throws "BatteryState has length of 3, the
            // expected length is 2" before any byte is added. A null array fails here with
            // NullReferenceException.
            if (BatteryState.Length != BatteryStateMaxLength)
                throw new ArgumentException("BatteryState has length of " + BatteryState.Length + ", the expected length is " + BatteryStateMaxLength);
            foreach (var item in BatteryState)
                dataArray.AddByte((byte)item);
            // Stores the caller's array reference; later changes to its elements show through the
            // property but not in DataBytes, which already holds the bytes.
            this.BatteryState = BatteryState;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetStoredBatteryStateMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // Reads BatteryStateMaxLength bytes and converts each byte to BatteryState, which
            // gives a new two-element array.
            BatteryState = dataArray.GetByteArray(BatteryStateMaxLength).ToArray().Select(i => (Valtabex.Message.Enums.BatteryState)i).ToArray();
        }

        public override string ToString() =>
            base.ToString() + ", BatteryState: " + string.Join(", ", BatteryState);
    }
}
