/*
 * Response telegram of type BatteryReset that carries no data fields. Both constructors only set
 * the telegram type and payload, and ToString adds nothing to the base text.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class BatteryResetResponse : Message
    {
        #region CTOR
        public BatteryResetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            // The creator still receives the message type even though no fields follow.
            var dataBytes = new DataArrayCreator(MessageType.BatteryReset);

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public BatteryResetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            // The received payload is kept as is, since there are no fields to decode.
            DataBytes = dataBytes as List<byte>;
           
        }
        #endregion CTOR


        public override string ToString()
        {
            return $@"{base.ToString()}";
        }
    }
}
