/*
 * Builds an AverageWeek telegram of Normal type that carries no fields besides the message type.
 * The receiving constructor only stores the payload and reads nothing from it.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class AverageWeekMessage : Message
        {
            #region CTOR
            public AverageWeekMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
                : base(destinationAddress, sourceAddress)
            {
                var dataBytes = new DataArrayCreator(MessageType.AverageWeek);

                DataBytes = dataBytes.DataBytes;
                TelegramType = TelegramType.Normal;

                CreateMessage();
            }

            public AverageWeekMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                : base(destinationAddress, sourceAddress)
            {
                TelegramType = TelegramType.Normal;

                // No consumer is created, because this message has no fields to decode.
                DataBytes = dataBytes as List<byte>;

            }
            #endregion CTOR

        public override string ToString()
            {
                // Adds nothing to the base text, since the message holds no fields.
                return $@"{base.ToString()}";
            }
        }
}
