/*
 * Immutable event arguments for a connection state change; the constructor takes the new state
 * first, then the old one.
 */
using Workbench.Enums;
using System;

namespace Workbench.Events
{
    public class ConnectionStateUpdateEventArgs : EventArgs
    {
        public ConnectionStateUpdateEventArgs(ConnectionState newValue, ConnectionState oldValue)
        {
            CurrentState = newValue;
            PreviousState = oldValue;
        }

        public ConnectionState CurrentState { get; }
        public ConnectionState PreviousState { get; }
    }
}
