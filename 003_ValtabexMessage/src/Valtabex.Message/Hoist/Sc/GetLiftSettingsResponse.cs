/*
 * Carries the lift-settings reply, which holds one value, NormalSpeedMmPerS, as an unsigned 16-bit
 * word. One constructor encodes the value through DataArrayCreator and calls CreateMessage. The
 * other decodes it from received bytes with DataArrayConsumer. ToString adds the value to the base
 * text.
 */
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    [ResponseTo(MessageType.SC_MESSAGE_GET_LIFT_SETTINGS)]
    [MessageCode(MessageType.SC_MESSAGE_GET_LIFT_SETTINGS)]
    public class GetLiftSettingsResponse : Message
    {
        public ushort NormalSpeedMmPerS { get; }
        public GetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort NormalSpeedMmPerS)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_LIFT_SETTINGS, TelegramType);

            // A ushort limits the value to 0 through 65535.
            data.AddWord(NormalSpeedMmPerS);
            this.NormalSpeedMmPerS = NormalSpeedMmPerS;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        /// <summary>
        /// Builds the object from received bytes and does not call CreateMessage.
        /// </summary>
        public GetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            // A single GetWord matches the single AddWord in the building constructor.
            NormalSpeedMmPerS = data.GetWord();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"NormalSpeedMmPerS: {NormalSpeedMmPerS}";
        }
    }
}
