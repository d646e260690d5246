/*
 * Builds or parses a telegram that writes a block of bytes into EEPROM. The validating constructor
 * checks the declared length against the data, the 1 to 21 byte range and the address space up to
 * 0x7FF. It then encodes the message type, a 16-bit address, the length and the data before
 * building the frame. The second constructor decodes the address, length and data in that same
 * order from received bytes, and ToString appends these fields to the base text.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class WriteToEepromMessage : Message
    {
        private const int MaxDataLength = 21;
        private const int MinimumLength = 1;
        /// <summary>
        /// This is the highest address, so the space holds 0x800 (2048) bytes.
        /// </summary>
        private const int MaxEEpromAddress = 0x7FF;

        public WriteToEepromMessage(DestinationAddress destination, SourceAddress sourceAddress, ushort eepromAddress,
            byte eepromDataLength, IReadOnlyList<byte> eepromData) : base(destination, sourceAddress)
        {
            // This runs first, so the later bounds on eepromDataLength also limit the actual data
            // count.
            if (eepromData.Count != eepromDataLength)
            {
                throw new ArgumentException(
                    $"Requested write length is {eepromDataLength}, but actual is {eepromData.Count}");
            }

            if (eepromDataLength > MaxDataLength)
            {
                throw new ArgumentException(
                    $"Requested write length is {eepromDataLength}, but maximum allowed is {MaxDataLength}");
            }

            if (eepromDataLength < MinimumLength)
            {
                throw new ArgumentException(
                    $"Requested write length is {eepromDataLength}, but minimum allowed length is {MinimumLength}");
            }

            if (eepromAddress > MaxEEpromAddress)
            {
                throw new ArgumentException($"EEPROM address is {eepromAddress}, but is {MaxEEpromAddress}");
            }

            // This is the number of bytes from the start address to the end, inclusive. For
            // example, address 0x7F0 gives 0x7FF - 0x7F0 + 1 = 16, so a 17-byte write is rejected.
            var leftInEepromLength = MaxEEpromAddress - eepromAddress + 1;
            if (eepromDataLength > leftInEepromLength)
            {
                throw new ArgumentException(
                    $"Requested write length is {eepromDataLength}, but available length is {leftInEepromLength}");
            }

            var dataBytesArray = new DataArrayCreator(MessageType.WriteToEeprom);
            dataBytesArray.AddWord(eepromAddress);
            dataBytesArray.AddByte(eepromDataLength);
            dataBytesArray.AddByteArray(eepromData);

            EepromAddress = eepromAddress;
            EepromDataLength = eepromDataLength;
            EepromData = eepromData;
            DataBytes = dataBytesArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public WriteToEepromMessage(DestinationAddress destination, SourceAddress source, IEnumerable<byte> dataBytes) :
            base(destination, source)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            // Fields are read in the order the other constructor writes them: a word address, a
            // byte length, then that many data bytes.
            EepromAddress = dac.GetWord();
            EepromDataLength = dac.GetByte();
            EepromData = dac.GetByteArray(EepromDataLength);
        }

        public ushort EepromAddress { get; }
        public byte EepromDataLength { get; }
        public IEnumerable<byte> EepromData { get; }

        public override string ToString()
        {
            // Bytes print as decimal numbers, giving text such as {1, 2, 255}.
            var data = string.Join(", ", EepromData);
            return $"{base.ToString()}, Address: {EepromAddress}, Length: {EepromDataLength}, Data: {{{data}}}";
        }
    }
}
