/*
 * Carries the reply to the special-features request, which holds one flag. The first constructor
 * writes PowerAverageDisabled with AddBool, keeps it in the property, sets DataBytes and then
 * calls CreateMessage. The second constructor rebuilds the flag from received bytes through a
 * DataArrayConsumer and does not call CreateMessage. The same MessageType appears in both
 * ResponseTo and MessageCode.
 */
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    [ResponseTo(MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES)]
    [MessageCode(MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES)]
    public class GetHoistSpecialFeaturesResponse : Message
    {
        public bool PowerAverageDisabled { get; }
        public GetHoistSpecialFeaturesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool PowerAverageDisabled)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES, TelegramType);

            // Any field added later must be appended here and read back in the same position in
            // the parsing constructor, because the consumer reads strictly in sequence.
            data.AddBool(PowerAverageDisabled);
            this.PowerAverageDisabled = PowerAverageDisabled;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        public GetHoistSpecialFeaturesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            // This is the only field read, so the reader depends on the flag being first in the
            // payload.
            PowerAverageDisabled = data.GetBool();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"PowerAverageDisabled: {PowerAverageDisabled}";
        }
    }
}
