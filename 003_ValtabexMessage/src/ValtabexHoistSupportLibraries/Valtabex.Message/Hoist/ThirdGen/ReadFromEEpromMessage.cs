/*
 * Builds and parses a MESS_READ_FROM_EEPROM request that names a start address and a byte count,
 * answered by ReadFromEepromResponse with defaults of three attempts and 1000 ms. Before anything
 * is built, the building constructor rejects lengths outside 1 to 21, addresses above 2047, and
 * any range running past address 2047. It then writes the address as a word and the length as a
 * byte, and calls CreateMessage. The parsing constructor reads the same word and byte back without
 * repeating the checks.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ReadFromEepromMessage : RequestMessage
    {
        /// <summary>
        /// Limits enforced by the building constructor: a read length of 1 to 21 bytes and
        /// addresses 0 to 2047 inclusive.
        /// </summary>
        private const int MaxDataLength = 21;
        private const int MinimumLength = 1;
        private const int MaxEEpromAddress = 2047;

        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(ReadFromEepromResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ReadFromEepromMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            ushort eepromAddress, byte eepromDataLength) : this(destinationAddress, eepromAddress, eepromDataLength)
        {
            // The chained constructor has already validated and built the message before this
            // runs.
            SourceAddress = sourceAddress;
        }

        public ReadFromEepromMessage(DestinationAddress destinationAddress, ushort eepromAddress,
            byte eepromDataLength) : base(destinationAddress)
        {
            // Length is checked before the address, so a call failing both checks reports the
            // length problem.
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

            // Counts the bytes from the start address through the last valid address. For example,
            // address 2040 gives 2047 - 2040 + 1 = 8, so a length of 21 throws while 8 is
            // accepted, and address 2047 allows a length of 1 only.
            var memory = MaxEEpromAddress-eepromAddress+1;

            if (eepromDataLength > memory)
            {
                throw new ArgumentException($"EEPROM address is {eepromDataLength}, but maximum is {memory}");
            }

            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_READ_FROM_EEPROM);

            // The address goes first as a word, then the length as a byte; the parsing constructor
            // reads GetWord then GetByte in this order.
            dataArrayCreator.AddWord(eepromAddress);
            dataArrayCreator.AddByte(eepromDataLength);

            EepromAddress = eepromAddress;
            EepromDataLength = eepromDataLength;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public ReadFromEepromMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            // Received values are taken as they are, without the range checks of the building
            // constructor.
            EepromAddress = dataArrayConsumer.GetWord();
            EepromDataLength = dataArrayConsumer.GetByte();
        }

        /// <summary>
        /// Get-only properties, assigned only inside the constructors.
        /// </summary>
        public ushort EepromAddress { get; }
        public byte EepromDataLength { get; }

        public override string ToString() =>
            $"{base.ToString()}, Address: {EepromAddress}, Length: {EepromDataLength}";
    }
}
