/*
 * Holds one bindable connection state, starting as Disconnected, which the connection manager
 * updates as the COM port opens and closes.
 */
using Workbench.Enums;

namespace Workbench.Core.Communication
{
    /// <summary>The state of GHxConnectionManager's COM port.</summary>
    public class ConnectionModel : BindableBase
    {
        private ConnectionState _currentState = ConnectionState.Disconnected;

        public ConnectionState CurrentState
        {
            get => _currentState;
            set => SetProperty(ref _currentState, value);
        }
    }
}
