/*
 * Carries the reply to a set-local-gravity request: the gravity value as a float plus a
 * ScaleChangeResult byte. One constructor decodes these from received bytes. The other encodes
 * them, marks the telegram as Response and calls CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleLocalGravityResponse : Message
    {
        public SetScaleLocalGravityResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // The float is read before the result byte, mirroring AddFloat then AddByte in the
            // building constructor; swapping either pair would misread both fields.
            Gravity = consumer.GetFloat();
            Result = (ScaleChangeResult)consumer.GetByte();
        }

        public SetScaleLocalGravityResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            float gravity,
            ScaleChangeResult result)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SCALE_LOCAL_GRAVITY);

            Gravity = gravity;

            creator.AddFloat(Gravity);

            Result = result;

            creator.AddByte((byte)Result);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            // Called last, once DataBytes and TelegramType hold their final values.
            CreateMessage();
        }

        public float Gravity { get; }

        public ScaleChangeResult Result { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Gravity: {Gravity}, Result: {Result}";
        }
    }
}
