using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The winch wifi clm log status message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiResponseClmLogStatusMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiResponseClmLogStatusMessage"/> class.
        /// </summary>
        /// <param name="numberOfLogItems">
        /// The number of log items.
        /// </param>
        /// <param name="logOffsetIndex">
        /// The log Offset Index.
        /// </param>
        /// <param name="fromTimestamp">
        /// The from Timestamp.
        /// </param>
        /// <param name="actualNumberOfLogs">
        /// The actual Number Of Logs.
        /// </param>
        /// <param name="toTimestamp">
        /// The to Timestamp.
        /// </param>
        private HoistWifiResponseClmLogStatusMessage(long numberOfLogItems, long logOffsetIndex, long fromTimestamp, long actualNumberOfLogs, long toTimestamp)
            : base(HoistMessageOpCode.WifiClmLogStatus)
        {
            this.NumberOfLogItems = numberOfLogItems;
            this.LogOffsetIndex = logOffsetIndex;
            this.FromTimestamp = fromTimestamp + UnixTimeOffset;
            this.ActualNumberOfLogs = actualNumberOfLogs;
            this.ToTimestamp = toTimestamp + UnixTimeOffset;
        }

        /// <summary>
        /// Gets the number of log items.
        /// </summary>
        public long NumberOfLogItems { get; private set; }

        /// <summary>
        /// Gets the log Offset Index.
        /// </summary>
        public long LogOffsetIndex { get; private set; }

        /// <summary>
        /// Gets the from Timestamp.
        /// </summary>
        public long FromTimestamp { get; private set; }

        /// <summary>
        /// Gets the actual Number Of Logs.
        /// </summary>
        public long ActualNumberOfLogs { get; private set; }

        /// <summary>
        /// Gets the to Timestamp.
        /// </summary>
        public long ToTimestamp { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format(
                "NumberOfLogItems: {0}, LogOffsetIndex: {1}, FromTimestamp: {2}, ActualNumberOfLogs: {3}, ToTimestamp: {4}",
                this.NumberOfLogItems,
                this.LogOffsetIndex,
                this.FromTimestamp,
                this.ActualNumberOfLogs,
                this.ToTimestamp);
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiResponseClmLogIndexMessage object.
        /// </summary>
        /// <param name="messageBytes">The message bytes.</param>
        /// <returns>
        /// An HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> messageBytes)
        {
            ByteArrayParser byteArrayParser = new ByteArrayParser(messageBytes);

            return new HoistWifiResponseClmLogStatusMessage(
                byteArrayParser.GetLong(),
                byteArrayParser.GetLong(),
                byteArrayParser.GetLong(),
                byteArrayParser.GetLong(),
                byteArrayParser.GetLong());
        }

        /// <summary>
        /// Creates a byte representation from the message protocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the message protocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            ByteArrayCreator byteArrayCreator = new ByteArrayCreator(this.OpCode);

            byteArrayCreator.AddLong(this.NumberOfLogItems);
            byteArrayCreator.AddLong(this.LogOffsetIndex);
            byteArrayCreator.AddLong(this.FromTimestamp);
            byteArrayCreator.AddLong(this.ActualNumberOfLogs);
            byteArrayCreator.AddLong(this.ToTimestamp);

            return byteArrayCreator.CreateMessage();
        }
    }
}
