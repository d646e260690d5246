using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    /// <summary>
    /// Message representing a UnlockScale message. This packet is sent in order to instruct a slave to unlock the scale.
    /// 
    /// Master will in return respond with a UnlockScaleResponse where the backend program can accept or deny the input message.
    /// 
    /// Backend would then preferably change the state of the scale its in.
    /// </summary>
    public class UnlockScaleMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(UnlockScaleResponse);

        public UnlockScaleMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            UnlockPin = consumer.GetDoubleWord();
        }

        /// <summary>
        /// Create a message for instructing a scale to unlock
        /// </summary>
        /// <param name="destinationAddress">Destination address (i.e. the broadcast address <see cref="DestinationAddress.AddressBroadcast"/></param>
        /// <param name="sourceAddress">Source address</param>
        /// <param name="unlockPin">Pin code</param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public UnlockScaleMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint unlockPin)
            : this(destinationAddress, unlockPin)
        {
            SourceAddress = sourceAddress;
        }

        public UnlockScaleMessage(
            DestinationAddress destinationAddress,
            uint unlockPin)
            : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_UNLOCK_SCALE);

            UnlockPin = unlockPin;

            creator.AddDoubleWord(UnlockPin);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public uint UnlockPin { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} Pin: {UnlockPin}";
        }
    }
}
