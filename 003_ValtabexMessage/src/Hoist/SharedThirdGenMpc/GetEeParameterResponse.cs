namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send a get EEPROM parameter response message. </summary>
    public class GetEeParameterResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetEeParameterResponse"/> class that uses
        /// the constructor for creating a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="parameter"> Parameter. </param>
        /// <param name="value"> Value of parameter. </param>
        /// <param name="defaultValue"> Default value. </param>
        /// <param name="minValue"> The minimum allowed value. </param>
        /// <param name="maxValue"> The maximum allowed value. </param>
        public GetEeParameterResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ushort parameter,
            ushort value,
            ushort defaultValue,
            ushort minValue,
            ushort maxValue)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_GET_EE_PARAMETER);
            arrayCreator.AddWord(parameter);
            this.Parameter = parameter;

            arrayCreator.AddWord(value);
            this.Value = value;

            arrayCreator.AddWord(defaultValue);
            this.DefaultValue = defaultValue;

            arrayCreator.AddWord(minValue);
            this.MinValue = minValue;

            arrayCreator.AddWord(maxValue);
            this.MaxValue = maxValue;

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetEeParameterResponse"/> class that uses
        /// the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public GetEeParameterResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.Parameter = arrayConsumer.GetWord();
            this.Value = arrayConsumer.GetWord();
            this.DefaultValue = arrayConsumer.GetWord();
            this.MinValue = arrayConsumer.GetWord();
            this.MaxValue = arrayConsumer.GetWord();
        }

        /// <summary>
        /// Gets parameter.
        /// </summary>
        /// <value> Parameter. </value>
        public ushort Parameter { get; private set; }

        /// <summary>
        /// Gets value of parameter.
        /// </summary>
        /// <value> Value of parameter. </value>
        public ushort Value { get; private set; }

        /// <summary>
        /// Gets default value.
        /// </summary>
        /// <value> Default value. </value>
        public ushort DefaultValue { get; private set; }

        /// <summary>
        /// Gets the minimum allowed value.
        /// </summary>
        /// <value> The minimum allowed value. </value>
        public ushort MinValue { get; private set; }

        /// <summary>
        /// Gets the maximum allowed value.
        /// </summary>
        /// <value> The maximum allowed value. </value>
        public ushort MaxValue { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Value: {this.Value}, Parameter: {this.Parameter}, DefaultValue: {this.DefaultValue}, MinValue: {this.MinValue}, MaxValue: {this.MaxValue}";
        }
    }
}
