/*
 * Builds and parses the reply to the special-features request, holding the single
 * PowerAverageDisabled flag under the ScResponse telegram type. One constructor encodes the flag
 * and calls CreateMessage; the other decodes received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetHoistSpecialFeaturesResponse : Message
    {
        public SetHoistSpecialFeaturesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            bool PowerAverageDisabled) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_HOIST_SPECIAL_FEATURES, TelegramType);
            // this. sets the property, which the parameter of the same name would otherwise hide.
            creator.AddBool(PowerAverageDisabled);
            this.PowerAverageDisabled = PowerAverageDisabled;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetHoistSpecialFeaturesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The as-cast gives null for any input that is not a List<Byte>.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            PowerAverageDisabled = consumer.GetBool();
        }

        public bool PowerAverageDisabled { get; }

        public override string ToString()
        {
            // The output ends with the flag shown as True or False.
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"PowerAverageDisabled: {PowerAverageDisabled}";
            return stringMessage;
        }
    }
}
