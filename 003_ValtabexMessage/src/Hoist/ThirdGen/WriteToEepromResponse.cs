namespace Valtabex.Message.Hoist.ThirdGen
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class for the write to EEPROM response from the hoist. </summary>
    public class WriteToEepromResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WriteToEepromResponse"/> class that uses the
        /// constructor for creating a response.
        /// </summary>
        /// <param name="destination"> Destination address. </param>
        /// <param name="source"> Source address. </param>
        public WriteToEepromResponse(DestinationAddress destination, SourceAddress source)
            : base(destination, source)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_WRITE_TO_EEPROM);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteToEepromResponse"/> class that uses the
        /// constructor for receiving a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public WriteToEepromResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
        }
    }
}
