/*
 * Defines a request that sets the scale's calibration gravity as a single float, expecting a
 * SetScaleCalibrationGravityResponse, with default settings of 3 attempts and 1000 ms. Callers may
 * pass a double, which is narrowed to float and then passes through the obsolete float overload
 * into the destination-only constructor. That constructor encodes the value and finalizes the
 * telegram. The byte constructor reads the float back from received data.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleCalibrationGravityMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetScaleCalibrationGravityResponse); } }

        public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Gravity has only a getter, so it can be set only in constructors like this one.
            Gravity = data.GetFloat();
        }

        /// <summary>
        /// The double is narrowed to float before encoding, so 9.81 becomes the nearest float value
        /// and precision beyond float is lost. This overload reaches the building constructor
        /// through the obsolete overload, so SourceAddress is still set.
        /// </summary>
        public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, double gravity)
            : this(destinationAddress, sourceAddress, (float)gravity)
        {

        }

        [Obsolete("This constructor is deprecated, please use the " +
             "constructor without the source address parameter instead.")]
        public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gravity)
            : this(destinationAddress, gravity)
        {
            SourceAddress = sourceAddress;
        }
        
        public SetScaleCalibrationGravityMessage(DestinationAddress destinationAddress, float gravity)
            : base(destinationAddress)
        {
            Gravity = gravity;
            var dataArray = new DataArrayCreator(MessageType.MESS_SET_SCALE_CALIBRATION_GRAVITY);
            // The float is the only field after the message type, matching the single GetFloat
            // read in the parsing constructor.
            dataArray.AddFloat(Gravity);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public float Gravity { get; }
        
        public override string ToString()
        {
            return string.Format("{0}, Gravity: {1}", base.ToString(), Gravity);
        }
    }
}
