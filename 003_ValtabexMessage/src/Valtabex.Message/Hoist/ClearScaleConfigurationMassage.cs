using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    /// <summary>
    /// message that causes all configuration of the lifter controller to be erased, even the zero-point
    /// </summary>
    public class ClearScaleConfigurationMessage : Message
    {
        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public ClearScaleConfigurationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            UnlockPin = consumer.GetDoubleWord();
        }

        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="unlockPin">The pin-code to authorize the clearing of the scale configuration</param>
        public ClearScaleConfigurationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint unlockPin)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Clearscaleconfiguration);

            UnlockPin = unlockPin;
            temp.AddDoubleWord(UnlockPin);

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// getter for the pin used to unlock the clearing, <see cref="ClearScaleConfigurationMessage(DestinationAddress, SourceAddress, uint)"/>
        /// </summary>
        public uint UnlockPin { get; private set; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Pin: {UnlockPin}";
        }
    }
}
