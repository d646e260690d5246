/*
 * Carries the scale's reply to a capacity change: a 16-bit capacity word followed by a one-byte
 * ScaleChangeResult. The building constructor appends the two fields in that order and finalizes
 * the telegram, and the parsing constructor reads them back in the same order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleCapacityResponse : Message
    {
        public SetScaleCapacityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // The word is read before the result byte, so these two reads must stay in this order.
            CapacityKg = data.GetWord();
            // The byte is cast straight to the enum, so values with no named member are kept as
            // they are.
            Result = (ScaleChangeResult)data.GetByte();
        }

        public SetScaleCapacityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort capacityKg, ScaleChangeResult result)
            : base(destinationAddress, sourceAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_SET_SCALE_CAPACITY);
            CapacityKg = capacityKg;
            dataArray.AddWord(CapacityKg);
            Result = result;
            // Result takes a single byte, so only underlying values from 0 to 255 survive encoding
            // unchanged.
            dataArray.AddByte((byte)Result);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ushort CapacityKg { get; }

        public ScaleChangeResult Result { get; private set; }
        
        public override string ToString()
        {
            return string.Format("{0} Capacity: {1}, Result: {2}", base.ToString(), CapacityKg, Result);
        }
    }
}
