using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler;
using Valtabex.Core.Language;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddressHandler
{
    public class DnsIpAddressHandler : SimpleReadWriteHandler<ComparableIpAddress>
    {
        private readonly byte controlByteAddressId;


        public DnsIpAddressHandler(byte controlByteAddressId)
        {
            this.controlByteAddressId = controlByteAddressId;
        }

        public override ComparableIpAddress AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.MasterAuxiliary, (byte)(ControlByte.ReadIpAddress | controlByteAddressId));
            var response = communicationHandler.Send(message, typeof(WifiMessageDns)) as WifiMessageDns;

            return new ComparableIpAddress(IPAddress.Parse(response.Dns.Trim('\0')));
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, ComparableIpAddress value)
        {
            var isConfiguredForAuto = IsConfiguredForAuto(communicationHandler, moduleType);

            try
            {
                var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.MasterAuxiliary, (byte)(ControlByte.None | controlByteAddressId), value.ToString());
                communicationHandler.Send(message, typeof(WifiMessageResponse));
            }
            finally
            {
                if (isConfiguredForAuto)
                {
                    ConfigureForAuto(communicationHandler, moduleType);
                }
            }
        }

        private bool IsConfiguredForAuto(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var dnsMessage = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.MasterAuxiliary, (byte)ControlByte.ReadIpAddress);
            var response = communicationHandler.Send(dnsMessage, typeof(WifiMessageDns)) as WifiMessageDns;
            return (response.ControlByte & (uint)ControlByte.AutoModeActivated) > 0;
        }

        private void ConfigureForAuto(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageDns(moduleType.GetDestination(), SourceAddress.MasterAuxiliary, (byte)(ControlByte.AutoModeActivated));
            communicationHandler.Send(message, typeof(WifiMessageResponse));
        }
    }
}
