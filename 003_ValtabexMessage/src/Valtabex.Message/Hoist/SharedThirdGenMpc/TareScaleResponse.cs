/*
 * Represents the reply to a tare-scale request, carrying a single bool Result. The building
 * constructor writes it with AddBool under MESS_TARE_SCALE, marks a Response telegram and calls
 * CreateMessage. The decoding constructor reads it back from the received bytes with GetBool.
 */
using System.Collections.Generic;


using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;


namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class TareScaleResponse : Message
    {
        public TareScaleResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            bool result)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_TARE_SCALE);

            Result = result;

            creator.AddBool(Result);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public TareScaleResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // GetBool is the only read, matching the single AddBool of the building constructor;
            // the payload has no other field.
            Result = consumer.GetBool();
        }

        public bool Result { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Result: {Result}";
        }
    }
}
