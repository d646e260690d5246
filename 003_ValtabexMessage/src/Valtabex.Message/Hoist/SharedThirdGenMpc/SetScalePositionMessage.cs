/*
 * Builds or decodes the request that sets a scale's position, with a payload of a single byte
 * holding the ScalePosition value. The building constructors all end in the two-argument one,
 * which writes the byte, marks the telegram as Normal and calls CreateMessage. The byte overload
 * casts to the enum and goes through the obsolete overload, which sets SourceAddress after the
 * payload exists. The dataBytes constructor reads that byte back.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScalePositionMessage : RequestMessage
    {
        /// <summary>
        /// Retry count, time in milliseconds and expected reply type are supplied to the
        /// RequestMessage base through these overrides.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SetScalePositionResponse);

        public SetScalePositionMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // The enum cast does no range check, so any byte from 0 to 255 becomes Position as it
            // is, even one that matches no ScalePosition member.
            Position = (ScalePosition)consumer.GetByte();
        }

        /// <summary>
        /// Set position as a byte. Used in the new MPC HB
        /// </summary>
        public SetScalePositionMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            byte position)
            : this(destinationAddress, sourceAddress, (ScalePosition)position) { }


        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetScalePositionMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ScalePosition position)
            : this(destinationAddress,  position)
        {
            SourceAddress = sourceAddress;
        }

        public SetScalePositionMessage(
            DestinationAddress destinationAddress,
            ScalePosition position)
            : base(destinationAddress)
        {
            Position = position;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SCALE_POSITION);

            creator.AddByte((byte)Position);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public ScalePosition Position { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Position: {Position}";
        }
    }
}
