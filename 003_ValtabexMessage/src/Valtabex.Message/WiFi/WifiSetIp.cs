namespace Valtabex.Message.WiFi
{
    using System.Collections.Generic;
    using System.Net;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Util;

    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetIp : WifiMessage, IWifiWriteMessage
    {
        [DataMember(IsRequired = true)]
        private readonly IPAddress ipAddress;

        [DataMember(IsRequired = true)]
        private readonly bool useDhcp;

        public WifiSetIp(IPAddress ipAddress, bool useDhcp)
        {
            // The address must be non-null even when useDhcp is true, although WriteMessage then
            // never reads it.
            this.ipAddress = Preconditions.CheckNotNull(ipAddress, "ipAddress");
            this.useDhcp = useDhcp;
        }

        public IPAddress IpAddress
        {
            get { return ipAddress; }
        }

        public bool UseDhcp
        {
            get { return useDhcp; }
        }

        public override string ToString()
        {
            return string.Format("IpAddress: {0}, UseDhcp: {1}", IpAddress, UseDhcp);
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            if (UseDhcp)
            {
                return new List<Message>() {
                    new WifiMessageIp(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                        MakeControlByte(ControlByte.Write), IPAddress.Parse("0.0.0.0").ToString())
                    };
            }

            return new List<Message>() {
                    new WifiMessageIp(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                        MakeControlByte(ControlByte.Write), IpAddress.ToString())
                    };
        }
    }
}
