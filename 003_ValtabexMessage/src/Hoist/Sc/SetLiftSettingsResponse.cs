/*
 * Builds and parses the reply to the lift-settings request, which carries the single
 * NormalSpeedMmPerS word under the ScResponse telegram type. One constructor encodes the value and
 * calls CreateMessage; the other decodes received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetLiftSettingsResponse : Message
    {
        public SetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            UInt16 NormalSpeedMmPerS) : base(destinationAddress, sourceAddress)
        {
            // Set before the creator is built, because the creator takes this telegram type.
            TelegramType = TelegramType.ScResponse;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_LIFT_SETTINGS, TelegramType);
            creator.AddWord(NormalSpeedMmPerS);
            this.NormalSpeedMmPerS = NormalSpeedMmPerS;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // Any input other than a List<Byte> leaves DataBytes null.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // Read with GetWord, matching AddWord in the building constructor.
            NormalSpeedMmPerS = consumer.GetWord();
        }

        public UInt16 NormalSpeedMmPerS { get; }

        public override string ToString()
        {
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"NormalSpeedMmPerS: {NormalSpeedMmPerS}";
            return stringMessage;
        }
    }
}
