/*
 * Represents the reply to a scale calibration gravity request, carrying the float gravity followed
 * by a one-byte ScaleChangeResult. The decoding constructor reads the two fields in that order.
 * The encoding constructor appends them in the same order under the ScaleCalibrationGravityRequest
 * type, with TelegramType.Response.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetScaleCalibrationGravityResponse : Message
    {
        public SetScaleCalibrationGravityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.Gravity = consumer.GetFloat();
            // The byte is cast directly, so a value with no matching ScaleChangeResult member is
            // kept as an unnamed enum value rather than rejected.
            this.Result = (ScaleChangeResult)consumer.GetByte();
        }

        public SetScaleCalibrationGravityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gravity, ScaleChangeResult result) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.ScaleCalibrationGravityRequest);
            // Gravity is set before AddFloat because the creator is fed from the property, not
            // from the parameter.
            this.Gravity = gravity;
            creator.AddFloat(this.Gravity);
            this.Result = result;

            creator.AddByte((byte)this.Result);
            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        public float Gravity { get; }

        public ScaleChangeResult Result { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Gravity: {this.Gravity}, Result: {this.Result}";
        }
    }
}
