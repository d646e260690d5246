/*
 * Builds and parses the response that carries exactly two BatteryState values under
 * SC_MESSAGE_SET_STORED_BATTERY_STATE, typed as ScResponse. The first constructor checks the array
 * length, writes each state as one byte through a DataArrayCreator, keeps the array and then calls
 * CreateMessage. The second constructor wraps received bytes in a DataArrayConsumer and reads two
 * bytes back into enum values without calling CreateMessage.
 */
using BatteryState = Valtabex.Message.Enums.Sc.BatteryState;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredBatteryStateResponse : Message
    {
        private const int BatteryStateMaxLength = 2;

        public SetStoredBatteryStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            BatteryState[] BatteryState) : base(destinationAddress, sourceAddress)
        {
            // TelegramType must be set before the creator is made, because its value is handed to
            // DataArrayCreator on the next line.
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_BATTERY_STATE, TelegramType);
            // Only a length of exactly 2 passes, despite the constant's name. One or three entries
            // throw ArgumentException, and a null array fails at Length with
            // NullReferenceException instead.
            if (BatteryState.Length != BatteryStateMaxLength)
                throw new ArgumentException("BatteryState has length of " + BatteryState.Length +
                                            ", the expected length is " + BatteryStateMaxLength);
            // Each state is cast to a single byte in array order, so element 0 becomes the first
            // data byte.
            foreach (var i in BatteryState) arrayCreator.AddByte((byte) i);
            this.BatteryState = BatteryState;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredBatteryStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The as cast yields null for any sequence that is not a List<byte>, and that null is
            // what DataArrayConsumer then receives.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The cast from byte to the enum does not check for a defined member, so a byte with
            // no matching name still becomes a BatteryState holding that number.
            BatteryState = arrayConsumer.GetByteArray(BatteryStateMaxLength).ToArray().Select(i => (BatteryState) i)
                .ToArray();
        }

        [Description("2")] public BatteryState[] BatteryState { get; }

        public override string ToString()
        {
            return base.ToString() + $", BatteryState: {string.Join(", ", BatteryState)}";
        }
    }
}
