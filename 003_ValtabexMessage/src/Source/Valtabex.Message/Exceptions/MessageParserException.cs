/*
 * Wraps a failure raised while MessageParser builds a message and keeps the original as the inner
 * exception.
 */
using System;

namespace Valtabex.Message.Exceptions
{
    public class MessageParserException : Exception
    {
        public MessageParserException(Exception e)
            : base("Exception when creating message in MessageParser: " + e.Message, e)
        {
        }
    }
}
