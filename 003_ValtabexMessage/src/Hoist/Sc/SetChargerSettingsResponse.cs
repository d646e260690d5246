/*
 * Builds and parses the reply to the charger-settings request, which carries the same four flags
 * in the same order. The first constructor encodes the given flags with a DataArrayCreator under
 * the ScResponse telegram type and finishes with CreateMessage. The second decodes received bytes
 * with a DataArrayConsumer. Unlike the request, both constructors pass the source address to the
 * base class.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetChargerSettingsResponse : Message
    {
        public SetChargerSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            bool SuppressWarningChargerOff, bool SuppressWarningChargerOffBuzzer, bool SuppressWarningChargerOn, bool StandbyOnChargerOn) : base(destinationAddress, sourceAddress)
        {
            // ScResponse is set before the creator is built, so the creator receives the reply
            // telegram type.
            TelegramType = TelegramType.ScResponse;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_CHARGER_SETTINGS, TelegramType);
            creator.AddBool(SuppressWarningChargerOff);
            // this. is needed because the parameter hides the property of the same name.
            this.SuppressWarningChargerOff = SuppressWarningChargerOff;

            creator.AddBool(SuppressWarningChargerOffBuzzer);
            this.SuppressWarningChargerOffBuzzer = SuppressWarningChargerOffBuzzer;

            creator.AddBool(SuppressWarningChargerOn);
            this.SuppressWarningChargerOn = SuppressWarningChargerOn;

            creator.AddBool(StandbyOnChargerOn);
            this.StandbyOnChargerOn = StandbyOnChargerOn;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetChargerSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // A sequence that is not a List<Byte> gives null here.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // The field order must match the building constructor and SetChargerSettingsMessage,
            // since both sides use the same layout.
            SuppressWarningChargerOff = consumer.GetBool();

            SuppressWarningChargerOffBuzzer = consumer.GetBool();

            SuppressWarningChargerOn = consumer.GetBool();

            StandbyOnChargerOn = consumer.GetBool();
        }

        public bool SuppressWarningChargerOff { get; }

        public bool SuppressWarningChargerOffBuzzer { get; }

        public bool SuppressWarningChargerOn { get; }

        public bool StandbyOnChargerOn { get; }

        public override string ToString()
        {
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"SuppressWarningChargerOff: {SuppressWarningChargerOff}, ";
            stringMessage += $"SuppressWarningChargerOffBuzzer: {SuppressWarningChargerOffBuzzer}, ";
            stringMessage += $"SuppressWarningChargerOn: {SuppressWarningChargerOn}, ";
            stringMessage += $"StandbyOnChargerOn: {StandbyOnChargerOn}";
            return stringMessage;
        }
    }
}
