/*
 * Builds or parses a request that sends a scale calibration gravity as a float. Decoding reads the
 * float from received bytes. Encoding stores Gravity first and then appends it, so the property
 * and the payload hold the same value.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetScaleCalibrationGravityMessage : Message
    {
        public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.Gravity = consumer.GetFloat();
        }
        
         /// <summary>
         /// Narrows the double to float and delegates, so any digits beyond float precision (about
         /// seven significant digits) are dropped before encoding.
         /// </summary>
         public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, double gravity) : this(destinationAddress, sourceAddress, (float)gravity)
        {
        }

        public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gravity) : base(destinationAddress, sourceAddress)
        {
            // Gravity is get-only, so it can be set only in a constructor, and it must be set
            // before AddFloat reads it.
            this.Gravity = gravity;
            var creator = new DataArrayCreator(MessageType.ScaleCalibrationGravityRequest);
            creator.AddFloat(this.Gravity);

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public float Gravity { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Gravity: {this.Gravity}";
        }

    }
}
