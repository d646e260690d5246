/*
 * Reads and sets a module's DNS mode over the WiFi message protocol. A read sends a WifiMessageDns
 * request and reports Auto when the DnsAuto bit is set in the reply's control byte, and Manual
 * otherwise. A write picks one of three request shapes from the requested mode. The manual path
 * needs two exchanges in order: it first fetches the stored DNS text and then sends it back.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;
using DnsMode = Valtabex.Core.Enums.DnsMode;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsModeHandler
{
    public class DnsModeHandler : SimpleReadWriteHandler<DnsMode>, IDnsModeHandler
    {
        public override DnsMode AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Service_PC, 0x80);
            // The `as` cast gives null for any other reply type, and the ControlByte access below
            // then throws NullReferenceException.
            var response = communicationHandler.Send(message, typeof(WifiMessageDns)) as WifiMessageDns;
            // Only the DnsAuto bit is tested, so a reply without that bit counts as Manual
            // whatever else is set; a read never returns Skip.
            if (((byte)response.ControlByte & (byte)WifiMessageControlFlag.DnsAuto) > 0)
            {
                return DnsMode.Auto;
            }

            return DnsMode.Manual;
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, DnsMode value)
        {
            // Values other than Auto, Manual and Skip match no case and send nothing.
            switch (value)
            {
                case DnsMode.Auto:
                    AttemptToWriteAuto(communicationHandler, moduleType);
                    break;
                case DnsMode.Manual:
                    AttemptToWriteManual(communicationHandler, moduleType);
                    break;
                case DnsMode.Skip:
                    AttemptToWriteSkip(communicationHandler, moduleType);
                    break;
            }
        }

        private void AttemptToWriteAuto(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Service_PC, (byte)WifiMessageControlFlag.DnsAuto);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse));
        }

        private void AttemptToWriteSkip(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Service_PC, (byte)WifiMessageControlFlag.DnsSkip);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse));
        }

        private void AttemptToWriteManual(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            // A request with control byte 0x88 returns the DNS string the module holds, and its
            // NUL padding is trimmed before reuse.
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Service_PC, 0x88);
            var response = communicationHandler.Send(message, typeof(WifiMessageDns)) as WifiMessageDns;
            var value = response.Dns.Trim('\0');

            // The trimmed text goes back with control byte 0x08, so the address sent with the
            // manual setting is exactly the one just read.
            var followUpMessage = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.Service_PC, 0x08, value);
            communicationHandler.Send(followUpMessage, typeof(Message.WiFi.WifiMessageResponse));
        }
    }
}
