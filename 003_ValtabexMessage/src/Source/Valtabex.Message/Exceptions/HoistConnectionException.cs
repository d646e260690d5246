/*
 * Exception carrying only a message, thrown when a hoist connection fails.
 */
using System;

namespace Valtabex.Message.Exceptions
{
    public class HoistConnectionException : Exception
    {
        public HoistConnectionException(string message)
            : base(message)
        {
        }
    }
}
