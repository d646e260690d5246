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
            DataArrayCreator creator = new DataArrayCreator((ushort)MessageType.MESS_TARE_SCALE1);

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

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, (byte)HoistBufferTypes.Words);

            Result = consumer.GetBool();
        }

        public bool Result { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Result: {Result}";
        }
    }
}
