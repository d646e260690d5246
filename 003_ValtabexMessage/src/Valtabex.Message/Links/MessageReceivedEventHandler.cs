/*
 * Delegate for handlers that receive a source object and a Hoist.Message.
 */
using Valtabex.Message.Hoist;

namespace Valtabex.Message.Link
{
    public delegate void MessageReceivedEventHandler(object source, Hoist.Message message);
}
