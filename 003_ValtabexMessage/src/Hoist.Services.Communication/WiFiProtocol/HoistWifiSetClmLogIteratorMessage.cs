using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The class that represents a HoistWifiSetClmLogIteratorMessage.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiSetClmLogIteratorMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiSetClmLogIteratorMessage"/> class.
        /// </summary>
        /// <param name="firstIndexToFetch">
        /// The first index to fetch.
        /// </param>
        public HoistWifiSetClmLogIteratorMessage(int firstIndexToFetch)
            : base(HoistMessageOpCode.WifiSetClmIterator)
        {
            this.FirstIndexToFetch = firstIndexToFetch;
        }

        /// <summary>
        /// Gets the first index to fetch.
        /// </summary>
        public int FirstIndexToFetch { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("FirstIndexToFetch: {0}", this.FirstIndexToFetch);
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiSetClmLogIteratorMessage object.
        /// </summary>
        /// <param name="messageBytes">
        /// The message bytes.
        /// </param>
        /// <returns>
        /// An HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> messageBytes)
        {
            ByteArrayParser byteArrayParser = new ByteArrayParser(messageBytes);

            return new HoistWifiSetClmLogIteratorMessage(byteArrayParser.GetInt());
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            ByteArrayCreator byteArrayCreator = new ByteArrayCreator(this.OpCode);
            byteArrayCreator.AddInt(this.FirstIndexToFetch);

            return byteArrayCreator.CreateMessage();
        }
    }
}
