/*
 * Carries the scale's reply to a gravity change: the gravity value as a float followed by a
 * one-byte ScaleChangeResult. The building constructor writes the two fields in that order and
 * finalizes the telegram. The parsing constructor reads them back in the same order and does not
 * call CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleCalibrationGravityResponse : Message
    {
        public SetScaleCalibrationGravityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Gravity = data.GetFloat();
            // Any byte value is cast, including ones that match no named member of
            // ScaleChangeResult.
            Result = (ScaleChangeResult)data.GetByte();
        }

        public SetScaleCalibrationGravityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gravity, ScaleChangeResult result)
            : base(destinationAddress, sourceAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_SET_SCALE_CALIBRATION_GRAVITY);
            Gravity = gravity;
            dataArray.AddFloat(Gravity);
            Result = result;
            // Result is stored as one byte, so its underlying value must fit in 0 to 255 to be
            // read back unchanged.
            dataArray.AddByte((byte)Result);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public float Gravity { get; }

        public ScaleChangeResult Result { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, Gravity: {1}, Result: {2}", base.ToString(), Gravity, Result);
        }
    }
}
