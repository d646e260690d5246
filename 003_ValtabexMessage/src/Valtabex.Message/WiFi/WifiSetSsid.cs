/*
 * Validates an SSID of 1 to 34 characters and sends it as one or two WifiMessageSsid write
 * requests from Chpud to SgcMmi. WriteMessage cuts the SSID with CutString and a size of 23, then
 * chooses its messages by the number of pieces. The final message is the one flagged Last.
 */
namespace Valtabex.Message.WiFi
{

    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Util;


    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetSsid : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly string ssid;

        /// <summary>
        /// An SSID longer than this throws with Data[0] = 2011, and an empty one throws with 2012.
        /// </summary>
        private const int MaxLength = 34;

        public WifiSetSsid(string ssid)
        {
            this.ssid = Preconditions.CheckNotNull(ssid, "ssid");
            if (ssid.Length > MaxLength)
            {
                throw new ApplicationException() { Data = { { 0, 2011 } } };
            }
            if (ssid.Length == 0)
            {
                throw new ApplicationException() { Data = { { 0, 2012 } } };
            }
        }

        public string Ssid
        {
            get { return ssid; }
        }

        public override string ToString()
        {
            return "SSID: " + Ssid;
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> message = new List<Message>();

            // The pieces are copied into a List so they can be counted and indexed below.
            List<string> cutSsid = new List<string>(CutString(Ssid, 23));
            // With two pieces, the first message gets the flags Write, Write and no Last, and the
            // second gets Write, Last.
            if (cutSsid.Count == 2)
            {
                message.Add(new WifiMessageSsid(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Write), cutSsid[0]));
                message.Add(new WifiMessageSsid(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last), cutSsid[1]));
            }
            else
            {
                // Otherwise cutSsid[0] goes out in one message flagged Last, as happens for an
                // SSID that CutString returns as a single piece.
                message.Add(new WifiMessageSsid(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last), cutSsid[0]));
            }
            return message;
        }
    }
}
