namespace Valtabex.Message.Hoist.ThirdGen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send a write to EEPROM request to the hoist. </summary>
    public class WriteToEepromMessage : RequestMessage
    {
        /// <summary> Maximum data length. </summary>
        private const int MaxDataLength = 21;

        /// <summary> Minimum length of the EEPROM data. </summary>
        private const int MinimumLength = 1;

        /// <summary> Maximum EEPROM address. </summary>
        private const int MaxEEpromAddress = 2047;

        /// <inheritdoc />
        protected override int DefaultAttempts => 3;

        /// <inheritdoc />
        protected override int DefaultTimeMs => 1000;

        /// <inheritdoc />
        protected override Type DefaultResponse => typeof(WriteToEepromResponse);

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteToEepromMessage"/> class that uses the
        /// constructor for writing data to the EEPROM.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="eepromAddress"> EEPROM address. </param>
        /// <param name="eepromDataLength"> EEPROM data length. </param>
        /// <param name="eepromData"> EEPROM data. </param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public WriteToEepromMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort eepromAddress, byte eepromDataLength, IReadOnlyList<byte> eepromData)
            : this(destinationAddress, eepromAddress, eepromDataLength, eepromData)
        {
            this.SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteToEepromMessage"/> class that uses the
        /// constructor for writing data to the EEPROM.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="eepromAddress"> EEPROM address. </param>
        /// <param name="eepromDataLength"> EEPROM data length. </param>
        /// <param name="eepromData"> EEPROM data. </param>
        public WriteToEepromMessage(DestinationAddress destinationAddress, ushort eepromAddress, byte eepromDataLength, IReadOnlyList<byte> eepromData)
            : base(destinationAddress)
        {
            // The length goes out as its own byte ahead of the data, so it must equal the number
            // of bytes actually supplied.
            if (eepromData.Count != eepromDataLength)
            {
                throw new ArgumentException($"Requested write length is {eepromDataLength}, but actual is {eepromData.Count}");
            }

            // A single write is capped at 21 data bytes.
            if (eepromDataLength > MaxDataLength)
            {
                throw new ArgumentException($"Requested write length is {eepromDataLength}, but maximum allowed is {MaxDataLength}");
            }

            // A zero-length write is rejected, so every accepted message carries at least one data
            // byte.
            if (eepromDataLength < MinimumLength)
            {
                throw new ArgumentException($"Requested write length is {eepromDataLength}, but minimum allowed length is {MinimumLength}");
            }

            // Valid EEPROM addresses are 0 through 2047.
            if (eepromAddress > MaxEEpromAddress)
            {
                throw new ArgumentException($"EEPROM address is {eepromAddress}, but is {MaxEEpromAddress}");
            }

            // This is the number of bytes from the start address to the end of the EEPROM,
            // counting both ends. For example, address 2040 leaves 2047 - 2040 + 1 = 8 bytes, so a
            // 9-byte write is rejected. At address 0 it is 2048, so only the 21-byte cap applies
            // there.
            var maxWriteLength = (MaxEEpromAddress - eepromAddress) + 1;
            if (eepromDataLength > maxWriteLength)
            {
                throw new ArgumentException($"Requested write length is {eepromDataLength}, but available length is {maxWriteLength}");
            }

            // The payload layout is the message type, then the address as a word, then the length
            // as a byte, then the data bytes. The parsing constructor reads them back in this same
            // order.
            var arrayCreator = new DataArrayCreator(MessageType.MESS_WRITE_TO_EEPROM);
            arrayCreator.AddWord(eepromAddress);
            arrayCreator.AddByte(eepromDataLength);
            arrayCreator.AddByteArray(eepromData);

            this.EepromAddress = eepromAddress;
            this.EepromDataLength = eepromDataLength;
            this.EepromData = eepromData;
            this.DataBytes = arrayCreator.DataBytes;

            // DataBytes and TelegramType are assigned before CreateMessage is called.
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteToEepromMessage"/> class that uses the
        /// constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public WriteToEepromMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            this.TelegramType = TelegramType.Normal;
            // The range checks of the building constructor are not applied when decoding.
            this.DataBytes = dataBytes as List<byte>;

            // Fields are read as the address word, then the length byte, then exactly that many
            // data bytes. This mirrors the order in which they are written.
            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.EepromAddress = arrayConsumer.GetWord();
            this.EepromDataLength = arrayConsumer.GetByte();
            this.EepromData = arrayConsumer.GetByteArray(this.EepromDataLength);
        }

        /// <summary> Gets the EEPROM address. </summary>
        public ushort EepromAddress { get; }

        /// <summary> Gets the length of the EEPROM data. </summary>
        public byte EepromDataLength { get; }

        /// <summary> Gets the EEPROM data. </summary>
        public IEnumerable<byte> EepromData { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Data bytes are shown as comma-separated decimal values. The tripled braces around
            // the placeholder produce literal braces, for example "Data: {1, 2, 3}".
            var eepromData = string.Join(", ", this.EepromData);
            return $"{base.ToString()}, Address: {this.EepromAddress}, Length: {this.EepromDataLength}, Data: {{{eepromData}}}";
        }
    }
}
