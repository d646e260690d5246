/*
 * Delegate for handlers that receive a source object and an observed Hoist.Message.
 */
using Valtabex.Message.Hoist;

namespace Valtabex.Message.MessageParser
{
    public delegate void MessageObservedEventHandler(object source, Hoist.Message message);
}
