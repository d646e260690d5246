/*
 * Signals that no bytes came back after a message was sent; the message and its runtime type go
 * into the text.
 */
using System;
using Valtabex.Message.Hoist;

namespace Valtabex.Message.Exceptions
{
    public class NoResponseException : Exception
    {
        public NoResponseException()
        {
        }

        public NoResponseException(Message.Hoist.Message message)
            : base(string.Format("No bytes received after transmitting message {0} with type {1}", message, message.GetType()))
        {
        }
    }
}
