/*
 * Encodes and decodes the reply to GetWiFiStatusMessageGen3, reporting the Wi-Fi module's command
 * progress, last error code, module type and firmware version. The payload starts with a flags
 * byte, then the last successful and current commands as one byte each. Next comes the error code
 * as a word, then the expected command and module type as one byte each, and finally the firmware
 * version string. The value constructor writes this sequence and calls CreateMessage. The
 * byte-list constructor reads it back field by field in the same order, so any change must be made
 * on both sides.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Returns results from <see cref="GetWiFiStatusMessageGen3"/>
    /// </summary>
    public class GetWiFiStatusResponseGen3 : Message
    {
        /// <summary>
        /// Length limit for the firmware version string, passed to both AddString and GetString so
        /// writer and reader agree on that field.
        /// </summary>
        private const int FW_VERSION_MAX_LENGTH = 16;

        /// <inheritdoc />
        public GetWiFiStatusResponseGen3(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            WiFiModuleCommand lastSuccessfulCommand, WiFiModuleCommand currentCommand, ushort lastErrorCode,
            WiFiModuleCommand expectedCommand, WiFiModuleType wiFiModuleType, string wiFiFwVersion)
            : base(destinationAddress, sourceAddress)
        {
            // MESS_WIFI_STATUS
            var builder = new DataArrayCreator(MessageType.MESS_WIFI_STATUS);

            // Flags reserved for future use
            builder.AddByte(0x80);

            LastSuccessfulCommand = lastSuccessfulCommand;
            builder.AddByte((byte)LastSuccessfulCommand);

            CurrentCommand = currentCommand;
            builder.AddByte((byte)CurrentCommand);

            LastErrorCode = lastErrorCode;
            // The only word-sized field, written as a ushort; the reader uses GetWord at the same
            // position, between the current and expected commands.
            builder.AddWord(LastErrorCode);

            ExpectedCommand = expectedCommand;
            builder.AddByte((byte)ExpectedCommand);

            WiFiModuleType = wiFiModuleType;
            builder.AddByte((byte)WiFiModuleType);

            WiFiFwVersion = wiFiFwVersion;
            builder.AddString(WiFiFwVersion, FW_VERSION_MAX_LENGTH);

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            
            CreateMessage();
        }

        /// <inheritdoc />
        public GetWiFiStatusResponseGen3(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            dataConsumer.GetByte(); // Flags reserved for future use

            // Each byte is cast straight to its enum, so an undefined value gives an unnamed enum
            // value rather than an exception.
            LastSuccessfulCommand = (WiFiModuleCommand)dataConsumer.GetByte();
            CurrentCommand = (WiFiModuleCommand)dataConsumer.GetByte();
            LastErrorCode = dataConsumer.GetWord();
            ExpectedCommand = (WiFiModuleCommand)dataConsumer.GetByte();
            WiFiModuleType = (WiFiModuleType)dataConsumer.GetByte();
            // Read last because the string is the final field the writer adds.
            WiFiFwVersion = dataConsumer.GetString(FW_VERSION_MAX_LENGTH);
        }

        public WiFiModuleCommand LastSuccessfulCommand { get; }

        public WiFiModuleCommand CurrentCommand { get; }

        public ushort LastErrorCode { get; }

        public WiFiModuleCommand ExpectedCommand { get; }

        public WiFiModuleType WiFiModuleType { get; }

        public string WiFiFwVersion { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}; " +
                $"Last successful: {LastSuccessfulCommand}; " +
                $"Current: {CurrentCommand}; " +
                $"Error: {LastErrorCode}; " +
                $"Expected: {ExpectedCommand}; " +
                $"Module type: {WiFiModuleType}; " +
                $"WiFi FW version: {WiFiFwVersion}";
        }
    }
}
