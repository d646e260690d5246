/*
 * Builds and parses the request that carries one flag, PowerAverageDisabled. The building
 * constructor writes the flag through a DataArrayCreator and finishes with CreateMessage. The
 * parsing constructor reads it back with GetBool. DefaultResponse pairs the request with
 * SetHoistSpecialFeaturesResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetHoistSpecialFeaturesMessage : RequestMessage
    {
        /// <summary>
        /// Default attempts
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Default time in milliseconds between attempts
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Default response
        /// </summary>
        protected override Type DefaultResponse => typeof(SetHoistSpecialFeaturesResponse);
        public SetHoistSpecialFeaturesMessage(DestinationAddress destinationAddress,
            bool PowerAverageDisabled) : base(destinationAddress)
        {
            // ScRequest must be set first, because the creator is built from the message type and
            // this telegram type.
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_HOIST_SPECIAL_FEATURES, TelegramType);
            creator.AddBool(PowerAverageDisabled);
            this.PowerAverageDisabled = PowerAverageDisabled;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetHoistSpecialFeaturesMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // Unless the input is a List<Byte>, DataBytes is null, and that null is what the
            // consumer receives.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            PowerAverageDisabled = consumer.GetBool();
        }

        public bool PowerAverageDisabled { get; }

        public override string ToString()
        {
            // Gives the base text followed by, for example, ", PowerAverageDisabled: True".
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"PowerAverageDisabled: {PowerAverageDisabled}";
            return stringMessage;
        }
    }
}
