/*
 * Contract for a link that carries Hoist messages. Send takes a RequestMessage and returns a
 * Hoist.Message, while SendAsync returns nothing. Incoming messages arrive through
 * MessageReceivedEvent, and two further methods acquire and release exclusive access.
 */
using Valtabex.Message.Hoist;

namespace Valtabex.Message.Link
{
    public interface ILink
    {
        event MessageReceivedEventHandler MessageReceivedEvent;

        Hoist.Message Send(RequestMessage request);
        void SendAsync(Hoist.Message message);
        void AcquireExclusiveAcess();
        void ReleaseExclusiveAccess();
    }
}
