/*
 * Reads and writes one DNS server address of a module over WifiMessageDns. The address slot is
 * chosen by ORing an id supplied to the constructor into the read or write control byte. A write
 * first checks whether DNS is on DHCP, sends the address, and then sends the DHCP setting again if
 * it was on.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddressHandler
{
    public class DnsIpAddressHandler : SimpleReadWriteHandler<ComparableIpAddress>
    {
        /// <summary>
        /// Bits ORed into both the read and write control bytes to select the address slot.
        /// DnsIpAddress2Handler passes 4.
        /// </summary>
        private readonly byte controlByteAddressId;


        public DnsIpAddressHandler(byte controlByteAddressId)
        {
            this.controlByteAddressId = controlByteAddressId;
        }

        public override ComparableIpAddress AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)((byte)ControlByte.Read | controlByteAddressId));
            var response = communicationHandler.Send(message, typeof(WifiMessageDns)) as WifiMessageDns;

            // Trailing and leading NUL characters are trimmed before IPAddress.Parse, which throws
            // if the remaining text is not an address.
            return new ComparableIpAddress(IPAddress.Parse(response.Dns.Trim('\0')));
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, ComparableIpAddress value)
        {
            // Read before the write, so the DHCP state from before the change decides whether it
            // is restored.
            var isConfiguredForAuto = IsConfiguredForAuto(communicationHandler, moduleType);

            try
            {
                var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)((byte)ControlByte.Write | controlByteAddressId), value.ToString());
                communicationHandler.Send(message, typeof(WifiMessageResponse));
            }
            finally
            {
                // Runs even if the write throws, so DHCP mode is re-sent whenever it was on
                // beforehand.
                if (isConfiguredForAuto)
                {
                    ConfigureForAuto(communicationHandler, moduleType);
                }
            }
        }

        private bool IsConfiguredForAuto(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var dnsMessage = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)ControlByte.Read);
            var response = communicationHandler.Send(dnsMessage, typeof(WifiMessageDns)) as WifiMessageDns;
            // The query is a plain read without the address id, and the DHCP state comes from the
            // DnsDhcp bit of the reply's control byte.
            return ((uint)response.ControlByte & (uint)ControlByte.DnsDhcp) > 0;
        }

        private void ConfigureForAuto(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)(ControlByte.DnsDhcp));
            communicationHandler.Send(message, typeof(WifiMessageResponse));
        }
    }
}
