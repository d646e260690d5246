/*
 * Contract for a parser that takes messages through Send and reports through two events: one for
 * observed messages and one for errors carried as an Exception.
 */
using Valtabex.Message.Hoist;

namespace Valtabex.Message.MessageParser
{
    public interface IMessageParser
    {
        event MessageObservedEventHandler MessageObservedEvent;
        event MessageParserErrorEventHandler ErrorEvent;

        void Send(Hoist.Message message);
    }
}
