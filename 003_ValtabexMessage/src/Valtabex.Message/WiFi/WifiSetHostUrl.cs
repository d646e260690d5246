/*
 * Takes a host URI but keeps only its Authority part as the payload, which is the host plus the
 * port when that port is not the scheme's default. The constructor caps that part at 46
 * characters. WriteMessage cuts it into pieces with CutString and sends each piece as a
 * WifiMessageHostUrl write request from Chpud to SgcMmi. Each request's control byte carries its
 * piece length, and only the final one is flagged Last.
 */
namespace Valtabex.Message.WiFi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Util;

    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetHostUrl : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly Uri url;

        
        private const int MaxLength = 46;

        public WifiSetHostUrl(Uri url)
        {
            this.url = Preconditions.CheckNotNull(url, "url");
            // Only Authority is measured, so the scheme, path and query count toward nothing and
            // are never sent. An Authority longer than 46 characters throws with Data[0] = 2010.
            if (url.Authority.Length > MaxLength)
            {
                throw new ApplicationException() { Data = { { 0, 2010 } } };
            }
        }

        public Uri Url
        {
            get { return url; }
        }

        public override string ToString()
        {
            return string.Format("Url: {0}", Url);
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            var message = new List<Message>();
            var cutUrl = CutString(Url.Authority, 23).ToList();
            // The loop stops one short of the end, so every piece except the last is sent without
            // the Last flag. The final piece is added below with Last.
            for (var i = 0; i < cutUrl.Count - 1; i++)
            {
                message.Add(new WifiMessageHostUrl(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, cutUrl[i].Length), cutUrl[i]));
            }
            message.Add(new WifiMessageHostUrl(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last, cutUrl[cutUrl.Count - 1].Length),
                    cutUrl[cutUrl.Count - 1]));
            return message;
        }
    }
}
