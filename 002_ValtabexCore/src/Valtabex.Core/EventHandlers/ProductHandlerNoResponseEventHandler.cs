/*
 * Signature for handlers that receive a product handler's NoResponseException.
 */
using Valtabex.Message.Exceptions;

namespace Valtabex.Core
{
    public delegate void ProductHandlerNoResponseEventHandler(NoResponseException e);
}
