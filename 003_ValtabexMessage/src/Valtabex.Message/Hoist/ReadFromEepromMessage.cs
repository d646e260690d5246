/*
 * Represents a Normal ReadEeprom telegram that requests a run of bytes starting at an EEPROM
 * address. The build constructor checks the length and address ranges first, then appends the
 * address as a word and the length as a byte, and finally calls CreateMessage. The parse
 * constructor reads the same two fields back and does no range checks. Both properties are
 * get-only and are set only in the constructors.
 */
namespace Valtabex.Message.Hoist
{
    using System;
    using System.Collections.Generic;
    using HoistParser;
    public class ReadFromEepromMessage : Message
    {
        /// <summary>
        /// These limits are used by the build constructor: the read length must be from 1 to 21,
        /// and the start address must be from 0 to 2047.
        /// </summary>
        private const int MaxDataLength = 21;
        private const int MinimumLength = 1;
        private const int MaxEEpromAddress = 2047;
        public ReadFromEepromMessage(
            Enums.DestinationAddress destinationAddress,
            Enums.SourceAddress sourceAddress,
            ushort eepromAddress,
            byte eepromDataLength) : base(destinationAddress, sourceAddress)
        {
            if (eepromDataLength > MaxDataLength)
            {
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but maximum is {MaxDataLength}");
            }
            
            if (eepromDataLength < MinimumLength)
            {
                throw new ArgumentException($"Requested read length is {eepromDataLength}, but available is {MinimumLength}");
            }
            
            if (eepromAddress > MaxEEpromAddress)
            {
                throw new ArgumentException($"Requested read length is {eepromAddress}, but minimum is {MaxEEpromAddress}");
            }

            // Counts the bytes from the start address through the last valid address, so a read
            // cannot run past 2047. For example, address 2040 gives 8 available bytes: a length of
            // 10 throws, while 8 passes. Address 2047 allows only 1 byte.
            var available = MaxEEpromAddress - eepromAddress + 1;
            if (eepromDataLength > available)
            {
                throw new ArgumentException($"EEPROM address is {eepromDataLength}, but maximum is {available}");
            }

            var dataArrayCreator = new DataArrayCreator(Enums.MessageType.ReadEeprom);
            dataArrayCreator.AddWord(eepromAddress);
            dataArrayCreator.AddByte(eepromDataLength);

            this.EepromAddress = eepromAddress;
            this.EepromDataLength = eepromDataLength;
            this.DataBytes = dataArrayCreator.DataBytes;
            this.TelegramType = Enums.TelegramType.Normal;
            this.CreateMessage();
        }

        public ReadFromEepromMessage(
            Enums.DestinationAddress destination,
            Enums.SourceAddress source,
            IEnumerable<byte> dataBytes) : base(destination, source)
        {
            // No range checks are done here, so a received address or length outside the limits is
            // kept exactly as read.
            this.TelegramType = Enums.TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.EepromAddress = dac.GetWord();
            this.EepromDataLength = dac.GetByte();
        }

        public ushort EepromAddress { get; }

        public byte EepromDataLength { get; }

        public override string ToString()
        {
            return string.Format($"{base.ToString()}, Address: {this.EepromAddress}, Length: {this.EepromDataLength}");
        }
    }
}
