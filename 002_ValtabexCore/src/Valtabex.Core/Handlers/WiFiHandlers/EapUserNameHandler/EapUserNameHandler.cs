using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.EapUserNameHandler
{
    public class EapUserNameHandler : WiFiParameterStringHandler, IEapUserNameHandler
    {
        private const int BytesAvailableForStorage = 33;

        public EapUserNameHandler() : base(Message.Enums.MessageType.SetEapUserName, BytesAvailableForStorage)
        {
        }
    }
}
