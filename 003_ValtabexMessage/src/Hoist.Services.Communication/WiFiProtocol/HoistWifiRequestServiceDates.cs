using Valtabex.Message.Enums;
using Valtabex.Message.WifiModuleParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The class that represents a WifiMessage.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiRequestServiceDates : HoistWifiMessage
    {
        /// <summary>
        /// The date.
        /// </summary>
        private readonly int date;

        /// <summary>
        /// The time.
        /// </summary>
        private readonly int time;

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestServiceDates"/> class.
        /// </summary>
        public HoistWifiRequestServiceDates()
            : base(HoistMessageOpCode.WifiServiceDates)
        {
            DateTime utcNow = DateTime.UtcNow;

            int year = utcNow.Year;
            int month = utcNow.Month;
            int day = utcNow.Day;

            int hour = utcNow.Hour;
            int minute = utcNow.Minute;
            int second = utcNow.Second;

            this.date = (year * 10000) + (month * 100) + day;
            this.time = (hour * 10000) + (minute * 100) + second;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiRequestServiceDates"/> class.
        /// </summary>
        /// <param name="date">
        /// The date.
        /// </param>
        /// <param name="time">
        /// The time.
        /// </param>
        private HoistWifiRequestServiceDates(int date, int time)
            : base(HoistMessageOpCode.WifiServiceDates)
        {
            this.date = date;
            this.time = time;
        }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("Date: {0}, Time: {1}", this.date, this.time);
        }

        /// <summary>
        /// Parses the message bytes into an WifiOnline object.
        /// </summary>
        /// <param name="messageBytes">The message bytes.</param>
        /// <returns>
        /// An WifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> messageBytes)
        {
            ByteArrayParser byteArrayParser = new ByteArrayParser(messageBytes);

            return new HoistWifiRequestServiceDates(byteArrayParser.GetInt(), byteArrayParser.GetInt());
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            return new ByteArrayCreator(this.OpCode).AddInt(this.date).AddInt(this.time).CreateMessage();
        }
    }
}
