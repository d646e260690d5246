/*
 * Identifies a product over a raw ICommunicationWrapper and raises an identification event.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Message.CommunicationWrapper;

namespace Valtabex.Core.Identification
{
    public interface IIdentificationHandler
    {
        event ProductIdentificationEventHandler ProductIdentificationHandler;
        IProduct IdentifyProduct(ICommunicationWrapper communication);
    }
}
