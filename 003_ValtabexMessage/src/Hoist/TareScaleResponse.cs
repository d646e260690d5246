/*
 * Carries the outcome of a tare scale request as one boolean. Building writes it through AddBool
 * into a DataArrayCreator tagged MESSAGE_MESS_TARE_SCALE, the same tag as TareScaleMessage, and
 * sends a Response telegram. Parsing reads it back with GetBool.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TareScaleResponse : Message
    {
        public bool Result { get; }

        public TareScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool result)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TARE_SCALE);

            // Result is set first, so AddBool writes the stored value. How true and false become
            // bytes is left to DataArrayCreator.
            Result = result;
            arrayCreator.AddBool(Result);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TareScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // GetBool must mirror AddBool, since this single field is the only value the consumer
            // reads.
            Result = arrayConsumer.GetBool();
        }

        public override string ToString()
        {
            return string.Format("{0}, Result: {1}", base.ToString(), Result);
        }
    }
}
