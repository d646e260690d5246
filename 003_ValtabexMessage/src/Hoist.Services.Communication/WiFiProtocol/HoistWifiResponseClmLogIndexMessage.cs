using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The WifiReciveLogIndexMessage.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiResponseClmLogIndexMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiResponseClmLogIndexMessage"/> class.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <param name="logts">
        /// The logts.
        /// </param>
        /// <param name="duration">
        /// The duration.
        /// </param>
        /// <param name="weight">
        /// The weight.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        private HoistWifiResponseClmLogIndexMessage(long index, int logts, int duration, double weight, int height)
            : base(HoistMessageOpCode.WifiRequestClmLog)
        {
            this.Index = index;
            this.LogTs = logts + UnixTimeOffset;
            this.Duration = duration;
            this.Weight = weight;
            this.Height = height;
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        public long Index { get; private set; }

        /// <summary>
        /// Gets the log time.
        /// </summary>
        public int LogTs { get; private set; }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        public int Duration { get; private set; }

        /// <summary>
        /// Gets the weight.
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format(
                "Index: {0}, LogTs: {1}, Duration: {2}, Weight: {3}, Height: {4}",
                this.Index,
                this.LogTs,
                this.Duration,
                this.Weight,
                this.Height);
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

            return new HoistWifiResponseClmLogIndexMessage(
                byteArrayParser.GetLong(),
                byteArrayParser.GetInt(),
                byteArrayParser.GetInt(),
                byteArrayParser.GetDouble(),
                byteArrayParser.GetInt());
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

            byteArrayCreator.AddLong(this.Index);
            byteArrayCreator.AddInt(this.LogTs);
            byteArrayCreator.AddInt(this.Duration);
            byteArrayCreator.AddDouble(this.Weight / 10);
            byteArrayCreator.AddInt(this.Height);

            return byteArrayCreator.CreateMessage();
        }
    }
}
