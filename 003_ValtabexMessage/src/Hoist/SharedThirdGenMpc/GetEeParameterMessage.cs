namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System;
    using System.Collections.Generic;

    /// <summary> Class to send a get EEPROM parameter message. </summary>
    public class GetEeParameterMessage : RequestMessage
    {
        /// <inheritdoc />
        protected override int DefaultAttempts => 3;

        /// <inheritdoc />
        protected override int DefaultTimeMs => 1000;

        /// <inheritdoc />
        protected override Type DefaultResponse => typeof(GetEeParameterResponse);

        /// <summary>
        /// Initializes a new instance of the <see cref="GetEeParameterMessage"/> class that uses
        /// the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public GetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.Parameter = arrayConsumer.GetWord();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetEeParameterMessage"/> class that uses
        /// the constructor for a normal request of an EePROM parameter.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="parameter"> The requested EEPROM parameter. </param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter)
            : this(destinationAddress, parameter)
        {
            this.SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetEeParameterMessage"/> class that uses
        /// the constructor for a normal request of an EePROM parameter.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="parameter"> The requested EEPROM parameter. </param>
        public GetEeParameterMessage(DestinationAddress destinationAddress, ushort parameter)
            : base(destinationAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_GET_EE_PARAMETER);

            arrayCreator.AddWord(parameter);
            this.Parameter = parameter;

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        /// <summary>
        /// Gets the requested EEPROM parameter.
        /// </summary>
        /// <value> The requested EEPROM parameter. </value>
        public ushort Parameter { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Parameter: {this.Parameter}";
        }
    }
}
