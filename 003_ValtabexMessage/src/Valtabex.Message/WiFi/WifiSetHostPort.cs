/*
 * Holds a host port number and sends it in one WifiMessageHostPort write request from Chpud to
 * SgcMmi, flagged with the Write control byte.
 */
namespace Valtabex.Message.WiFi
{

    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Util;
    

    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetHostPort : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly ushort portNumber;

        /// <summary>
        /// The ushort type limits the port to 0 to 65535. No further check runs, so 0 is accepted.
        /// </summary>
        public WifiSetHostPort(ushort portNumber)
        {
            this.portNumber = portNumber;
        }

        public ushort PortNumber
        {
            get { return portNumber; }
        }

        public override string ToString()
        {
            return string.Format("PortNumber: {0}", PortNumber);
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            // The port is passed as a numeric value, not as text, unlike the address messages in
            // this namespace.
            var message = new List<Message>() {
                new WifiMessageHostPort(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), PortNumber)
                };
            return message;
        }
    }
}
