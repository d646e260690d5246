/*
 * Event data that carries the exception behind a communication failure; the constructor sets it
 * once and Exception reads it.
 */
using System;

namespace Valtabex.Message.Events
{
    public class CommunicationErrorEventArgs : EventArgs
    {
        private Exception _exception;

        public CommunicationErrorEventArgs(Exception e)
        {
            _exception = e;
        }

        public Exception Exception
        {
            get { return _exception; }
            private set { _exception = value; }
        }
    }
}
