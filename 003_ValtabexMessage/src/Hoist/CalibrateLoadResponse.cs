/*
 * Empty-payload Response telegram that shares the CalibrateLoad message type with the request, so
 * in this code only TelegramType tells the two apart. The receiving constructor just stores the
 * data bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class CalibrateLoadResponse : Message
    {
        #region CTOR
        public CalibrateLoadResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.CalibrateLoad);

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Response;

            // Assembly happens only after DataBytes and TelegramType are set.
            CreateMessage();
        }

        public CalibrateLoadResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
              : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            // Nothing is decoded, because the response has no fields.
            DataBytes = dataBytes as List<byte>;
        }
        #endregion CTOR

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
