/*
 * Builds or parses a response to an EEPROM read, holding the start address, the byte count and the
 * bytes read. The building constructor checks its arguments, encodes the address, count and data
 * in that order, and calls CreateMessage. The parsing constructor reads the same three fields back
 * in the same order and uses the count byte to know how many data bytes follow.
 */
namespace Valtabex.Message.Hoist
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using HoistParser;
    public class ReadFromEepromResponse : Message
    {
        /// <summary>
        /// The building constructor accepts from 1 to 21 data bytes and addresses from 0 to 2047.
        /// </summary>
        private const int MaxDataLength = 21;
        private const int MinimumLength = 1;
        private const int MaxEEpromAddress = 2047;
        public ReadFromEepromResponse(
            Enums.DestinationAddress destination,
            Enums.SourceAddress sourceAddress,
            ushort eepromAddress,
            byte eepromDataLength,
            IReadOnlyList<byte> eepromData) : base(destination, sourceAddress)
        {
            // The declared length must equal the number of bytes supplied, so a length that
            // disagrees with the data is rejected before any range check.
            if (eepromData.Count != eepromDataLength)
            {
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but actual is {eepromData.Count}");
            }

            if (eepromDataLength > MaxDataLength)
            {
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but maximum allowed is {MaxDataLength}");
            }
            
            if (eepromDataLength < MinimumLength)
            {
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but minimum allowed length is {MinimumLength}");
            }

            if (eepromAddress > MaxEEpromAddress)
            {
                throw new ArgumentException($"EEPROM address is {eepromAddress}, but is {MaxEEpromAddress}");
            }

            // This is the number of bytes left from the start address up to the last address. For
            // example, address 2040 gives 2047 - 2040 + 1 = 8, so a 10-byte read there throws.
            var available = MaxEEpromAddress - eepromAddress + 1;
            if (eepromDataLength > available)
            {
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but available length is {available}");
            }

            var dataArrayCreator = new DataArrayCreator(Enums.MessageType.ReadEeprom);
            dataArrayCreator.AddWord(eepromAddress);
            dataArrayCreator.AddByte(eepromDataLength);
            dataArrayCreator.AddByteArray(eepromData);

            this.EepromAddress = eepromAddress;
            this.EepromDataLength = eepromDataLength;
            this.EepromData = eepromData;
            this.DataBytes = dataArrayCreator.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }

        public ReadFromEepromResponse(
            Enums.DestinationAddress destination,
            Enums.SourceAddress source,
            IEnumerable<byte> dataBytes) : base(destination, source)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.EepromAddress = dac.GetWord();
            this.EepromDataLength = dac.GetByte();
            this.EepromData = dac.GetByteArray(this.EepromDataLength);
        }

        public ushort EepromAddress { get; }

        public byte EepromDataLength { get; }

        public IEnumerable<byte> EepromData { get; }

        public override string ToString()
        {
            // The data prints as comma-separated decimal bytes inside braces, for example Data:
            // {1, 2, 3}.
            var bytes = string.Join(", ", this.EepromData);
            return $"{base.ToString()}, Address: {this.EepromAddress}, Length: {this.EepromDataLength}, Data: {{{bytes}}}";
        }
    }
}
