/*
 * Builds or reads an SC response that carries two battery states, each stored as one byte.
 * Building validates the array length, writes the enum values as bytes and assembles the message.
 * Parsing reads two bytes and casts each one back to BatteryState.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    using BatteryState = Valtabex.Message.Enums.Sc.BatteryState;

    public class GetStoredBatteryStateResponse : Message
    {
        private const int BatteryStateMaxLength = 2;
        public GetStoredBatteryStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, BatteryState[] BatteryState) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_BATTERY_STATE, TelegramType);
            // A three-element or empty array throws here, before any state byte is added.
            if (BatteryState.Length != BatteryStateMaxLength)
            {
                throw new System.ArgumentException("BatteryState has length of " + BatteryState.Length + ", the expected length is " + BatteryStateMaxLength);
            }
            foreach (var data in BatteryState)
            {
                // Each enum value is narrowed to one byte. The first array element is written
                // first, so array order is payload order.
                parser.AddByte((byte)data);
            }
            this.BatteryState = BatteryState;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredBatteryStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // Bytes with no matching member are still cast, so the array can hold undefined enum
            // values. ToString then shows those as plain numbers.
            BatteryState = parser.GetByteArray(BatteryStateMaxLength).ToArray().Select(i => (BatteryState)i).ToArray();
        }
        [Description("2")]
        public BatteryState[] BatteryState { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", BatteryState: " + string.Join(", ", BatteryState);
        }
    }
}
