using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi identification message (reponse get identification).
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiResponseIdentification : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiResponseIdentification"/> class.
        /// </summary>
        /// <param name="hoistSerialNumber">
        /// The hoist serial number.
        /// </param>
        /// <param name="hoistTimestamp">
        /// The hoist timestamp.
        /// </param>
        /// <param name="systemId">
        /// The system id.
        /// </param>
        /// <param name="hoistId">
        /// The hoist id.
        /// </param>
        /// <param name="customerIdentifier">
        /// The customer Identifier.
        /// </param>
        private HoistWifiResponseIdentification(string hoistSerialNumber, int hoistTimestamp, string systemId, string hoistId, string customerIdentifier)
            : base(HoistMessageOpCode.WifiHoistIdentification)
        {
            this.HoistSerialNumber = hoistSerialNumber;
            this.HoistTimestamp = hoistTimestamp + UnixTimeOffset;
            this.SystemId = systemId;
            this.HoistId = hoistId;
            this.CustomerIdentifer = customerIdentifier;
        }

        /// <summary>
        /// Gets the hoist serial number.
        /// </summary>
        public string HoistSerialNumber { get; private set; }

        /// <summary>
        /// Gets the hoist timestamp.
        /// </summary>
        public int HoistTimestamp { get; private set; }

        /// <summary>
        /// Gets the system id.
        /// </summary>
        public string SystemId { get; private set; }

        /// <summary>
        /// Gets the id of the hoist.
        /// </summary>
        public string HoistId { get; private set; }

        /// <summary>
        /// Gets the customer identifier.
        /// </summary>
        public string CustomerIdentifer { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format(
                "HoistSerialNumber: {0}, HoistTimestamp: {1}, SystemId: {2}, HoistId: {3}",
                this.HoistSerialNumber,
                this.HoistTimestamp,
                this.SystemId,
                this.HoistId);
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiResponseIdentification object.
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

            string serialNumber = byteArrayParser.GetString();
            int hoistTimestamp = byteArrayParser.GetInt();
            string systemId = byteArrayParser.GetString();
            string pcbaVersion = byteArrayParser.GetString();
            string customerIdentifier = string.Empty;

            try
            {
                customerIdentifier = byteArrayParser.GetString();
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            return new HoistWifiResponseIdentification(serialNumber, hoistTimestamp, systemId, pcbaVersion, customerIdentifier);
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

            byteArrayCreator.AddString(this.HoistSerialNumber);
            byteArrayCreator.AddInt(this.HoistTimestamp);
            byteArrayCreator.AddString(this.SystemId);
            byteArrayCreator.AddString(this.HoistId);
            byteArrayCreator.AddString(this.CustomerIdentifer);

            return byteArrayCreator.CreateMessage();
        }
    }
}
