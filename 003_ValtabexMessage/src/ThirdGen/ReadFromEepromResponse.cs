/*
 * Represents the response to an EEPROM read, holding a start address, a byte count and the bytes
 * read. One constructor checks these values, writes them through DataArrayCreator as address,
 * length, data, and then calls CreateMessage. The other takes received data bytes and reads the
 * same three fields back through DataArrayConsumer in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ReadFromEepromResponse : Message
    {
        /// <summary>
        /// Together with MinimumLength, this allows lengths from 1 to 21.
        /// </summary>
        private const int MaxDataLength = 21;

        private const int MinimumLength = 1;

        /// <summary>
        /// Highest valid address, so addresses from 0 to 2047 are accepted and a read may not run
        /// past 2047.
        /// </summary>
        private const int MaxEEpromAddress = 2047;

        public ReadFromEepromResponse(DestinationAddress destination, SourceAddress sourceAddress, ushort eepromAddress, byte eepromDataLength, IReadOnlyList<byte> eepromData)
            : base(destination, sourceAddress)
        {
            // The stated length must match the list size, and this is checked before the range
            // checks.
            if (eepromData.Count != eepromDataLength)
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but actual is {eepromData.Count}");

            if (eepromDataLength > MaxDataLength)
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but maximum allowed is {MaxDataLength}");

            if (eepromDataLength < MinimumLength)
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but minimum allowed length is {MinimumLength}");

            if (eepromAddress > MaxEEpromAddress)
                throw new ArgumentException($"EEPROM address is {eepromAddress}, but is {MaxEEpromAddress}");

            // Counts the bytes from the start address to the end of the EEPROM, inclusive. For
            // example, address 2040 gives 2047 - 2040 + 1 = 8, so a length of 10 is rejected, and
            // address 2047 leaves exactly 1.
            int availableLength = MaxEEpromAddress - eepromAddress + 1;

            if (eepromDataLength > availableLength)
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but available length is {availableLength}");

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_READ_FROM_EEPROM);
            creator.AddWord(eepromAddress);
            creator.AddByte(eepromDataLength);
            creator.AddByteArray(eepromData);

            EepromAddress = eepromAddress;
            EepromDataLength = eepromDataLength;
            EepromData = eepromData;
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            // Called only after DataBytes and TelegramType have been assigned.
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadFromEepromResponse"/> class.
        /// </summary>
        public ReadFromEepromResponse(DestinationAddress destination, SourceAddress source,
            IEnumerable<byte> dataBytes)
            : base(destination, source)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);

            EepromAddress = consumer.GetWord();
            // The length byte read here sets how many data bytes GetByteArray takes next.
            EepromDataLength = consumer.GetByte();
            EepromData = consumer.GetByteArray(EepromDataLength);
        }

        public ushort EepromAddress { get; }
        public byte EepromDataLength { get; }
        public IEnumerable<byte> EepromData { get; }

        public override string ToString()
        {
            // Lists the data bytes as decimal numbers separated by commas, wrapped in braces by
            // the escaped braces below.
            string dataString = string.Join(", ", EepromData);
            return $"{base.ToString()}, Address: {EepromAddress}, Length: {EepromDataLength}, Data: {{{dataString}}}";
        }
    }
}
