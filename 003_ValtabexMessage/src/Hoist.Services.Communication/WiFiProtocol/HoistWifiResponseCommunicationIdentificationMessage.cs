using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi communcation identification message class. Also known as reponse get communication identification.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiResponseCommunicationIdentificationMessage : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiResponseCommunicationIdentificationMessage"/> class.
        /// </summary>
        /// <param name="communicationFirmwareVersion">
        /// The communication firmware version.
        /// </param>
        /// <param name="communicationSerialNumber">
        /// The communication serial number.
        /// </param>
        private HoistWifiResponseCommunicationIdentificationMessage(int communicationFirmwareVersion, string communicationSerialNumber)
            : base(HoistMessageOpCode.WifiCommunicationIdentification)
        {
            this.CommunicationSerialNumber = communicationSerialNumber;
            this.CommunicationFirmwareVersion = communicationFirmwareVersion;
        }

        /// <summary>
        /// Gets the hoist communcation serial number.
        /// </summary>
        public string CommunicationSerialNumber { get; private set; }

        /// <summary>
        /// Gets the hoist communication firmware version.
        /// </summary>
        public int CommunicationFirmwareVersion { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("CommunicationSerialNumber: {0}, CommunicationFirmwareVersion: {1}", this.CommunicationSerialNumber, this.CommunicationFirmwareVersion);
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiResponseCommunicationIdentificationMessage object.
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

            return new HoistWifiResponseCommunicationIdentificationMessage(byteArrayParser.GetInt(), byteArrayParser.GetString());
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
            byteArrayCreator.AddInt(this.CommunicationFirmwareVersion);
            byteArrayCreator.AddString(this.CommunicationSerialNumber);

            return byteArrayCreator.CreateMessage();
        }
    }
}
