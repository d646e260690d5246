using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    /// <summary>
    /// Message representing a set local gravity for the given scale/master based on scalePosition
    /// 
    /// Slave will in return respond with a SetScaleLocalGravityResponse where the backend program can acknowledge it.
    /// </summary>
    public class SetScaleLocalGravityMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SetScaleLocalGravityResponse);

        public SetScaleLocalGravityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            Gravity = consumer.GetFloat();
        }

        /// <summary>
        /// Create a message for instructing a scale in a given position to set a local gravity
        /// </summary>
        /// <param name="destinationAddress">Destination address (i.e. the broadcast address <see cref="DestinationAddress.AddressBroadcast"/></param>
        /// <param name="sourceAddress">Source address</param>
        /// <param name="gravity">Forced gravity</param>
        public SetScaleLocalGravityMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            double gravity)
            : this(destinationAddress, sourceAddress, (float) gravity) { }


        /// <inheritdoc cref="SetScaleLocalGravityMessage"/>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetScaleLocalGravityMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            float gravity)
            : this(destinationAddress, gravity)
        {
            SourceAddress = sourceAddress;
        }


        /// <inheritdoc cref="SetScaleLocalGravityMessage"/>
        public SetScaleLocalGravityMessage(
            DestinationAddress destinationAddress,
            float gravity)
            : base(destinationAddress)
        {
            Gravity = gravity;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SCALE_LOCAL_GRAVITY);

            creator.AddFloat(Gravity);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public float Gravity { get; }

        public override string ToString()
        {
            return $"{base.ToString()} Gravity: {Gravity}";
        }
    }
}
