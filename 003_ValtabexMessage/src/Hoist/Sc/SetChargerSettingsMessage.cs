/*
 * Builds and parses the charger-settings request telegram, which carries four on/off flags. The
 * first constructor appends the flags to a DataArrayCreator in a fixed order, keeps them as
 * properties and finishes the telegram with CreateMessage. The second constructor reads the flags
 * back from received payload bytes, in that same order, with a DataArrayConsumer. DefaultResponse
 * pairs the request with SetChargerSettingsResponse, whose payload holds the same four flags in
 * the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetChargerSettingsMessage : RequestMessage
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
        protected override Type DefaultResponse => typeof(SetChargerSettingsResponse);
        /// <summary>
        /// Each parameter has the same name as its property, so the property is set through this.
        /// Without it, the assignment would copy the parameter onto itself and the property would
        /// stay false.
        /// </summary>
        public SetChargerSettingsMessage(DestinationAddress destinationAddress,
            bool SuppressWarningChargerOff, bool SuppressWarningChargerOffBuzzer, bool SuppressWarningChargerOn, bool StandbyOnChargerOn) : base(destinationAddress)
        {
            // TelegramType must be set before the creator is built, because the creator takes it
            // together with the message type.
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_CHARGER_SETTINGS, TelegramType);
            creator.AddBool(SuppressWarningChargerOff);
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

        public SetChargerSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // Only a List<Byte> is kept; any other sequence makes the as-cast give null.
            DataBytes = dataBytes as List<Byte>;
            // This constructor only decodes; unlike the building constructor, it does not call
            // CreateMessage.
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // Reads the flags in the order the building constructor writes them. Changing the
            // order on one side would give the flags the wrong labels on the other.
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
            // Gives the base text and then each flag in payload order, for example ",
            // SuppressWarningChargerOff: True, SuppressWarningChargerOffBuzzer: False, ...".
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"SuppressWarningChargerOff: {SuppressWarningChargerOff}, ";
            stringMessage += $"SuppressWarningChargerOffBuzzer: {SuppressWarningChargerOffBuzzer}, ";
            stringMessage += $"SuppressWarningChargerOn: {SuppressWarningChargerOn}, ";
            stringMessage += $"StandbyOnChargerOn: {StandbyOnChargerOn}";
            return stringMessage;
        }
    }
}
