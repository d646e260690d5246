using System;
using System.Threading;
using System.Threading.Tasks;
using Valtabex.Communication.SerialPort;
using Valtabex.Core;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.HoistParser;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Properties;
using Message = Valtabex.Message.Hoist.Message;

namespace Workbench.Core.Communication
{
    /// <summary>
    /// The older connection of the developer and production screens (scripts, commands, automatic tests, the ADC data
    /// logger, PTA): a CommunicationWrapper over a SerialPortHandler on the COM port of the settings. Every message the
    /// hoist sends goes to <see cref="HoistMessageReceived"/>.
    /// Core's ProductHandler holds the same COM port: the port is opened on demand (the first send or polling of a
    /// developer screen), after Core has let it go; CoreManager.Connect closes it again before Core opens the port.
    /// </summary>
    public class GHxConnectionManager : BindableBase, IObserver<Message>
    {
        private readonly object _lock = new object();
        private CommunicationWrapper _wrapper;
        private CancellationTokenSource _polling;
        private Task _pollingTask;
        private bool _runningTaskFlag;

        public event HoistMessageEventHandler HoistMessageReceived;

        public GHxMessageFactory MessageFactory => GHxMessageFactory.Instance;

        public ConnectionModel ConnectionModel { get; } = new ConnectionModel();

        /// <summary>Whether a polling (StartPolling) runs.</summary>
        public bool RunningTaskFlag
        {
            get => _runningTaskFlag;
            private set => SetProperty(ref _runningTaskFlag, value);
        }

        /// <summary>Opens the COM port of the settings unless it is open; Core's ProductHandler lets it go first.</summary>
        public bool Open()
        {
            lock (_lock)
            {
                if (_wrapper != null)
                {
                    return true;
                }

                SetState(ConnectionState.Connecting);
                if (ProductHandler.Connected)
                {
                    CoreManager.Instance.Disconnect();
                }

                try
                {
                    var serialPort = new SerialPortHandler(Settings.Default.ComPort);
                    var wrapper = new CommunicationWrapper(serialPort);
                    new MessageObserver(serialPort).Subscribe(wrapper);
                    wrapper.Subscribe(this);
                    _wrapper = wrapper;
                    SetState(ConnectionState.Connected);
                    return true;
                }
                catch (Exception e)
                {
                    GMLog.Error($"Opening {Settings.Default.ComPort} for the developer tools failed", e);
                    SetState(ConnectionState.Disconnected);
                    return false;
                }
            }
        }

        /// <summary>Ends a polling (without waiting: the caller may be the UI thread) and closes the COM port (so that Core can open it).</summary>
        public void Close()
        {
            _polling?.Cancel();
            lock (_lock)
            {
                _wrapper?.Dispose();
                _wrapper = null;
                SetState(ConnectionState.Disconnected);
            }
        }

        /// <summary>Sends the request and waits for its response type; returns the response (an EmptyMessage when none came).</summary>
        public Message SendMessage(GHxMessageFactory.MsgPair message)
        {
            return Open() ? _wrapper.SendAndWait(message.Request, message.ResponseType) : null;
        }

        /// <summary>Sends the message again and again, pausing pauseMs after each response; the responses go to HoistMessageReceived.</summary>
        public bool StartPolling(Message message, Type responseType, int pauseMs)
        {
            if (RunningTaskFlag || !Open())
            {
                return false;
            }

            var wrapper = _wrapper;
            var polling = _polling = new CancellationTokenSource();
            RunningTaskFlag = true;
            _pollingTask = Task.Run(async () =>
            {
                try
                {
                    while (!polling.IsCancellationRequested)
                    {
                        wrapper.SendAndWait(message, responseType);
                        await Task.Delay(pauseMs, polling.Token);
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception e)
                {
                    GMLog.Error($"Polling {message} failed", e);
                }
                finally
                {
                    RunningTaskFlag = false;
                }
            });
            return true;
        }

        public void StopPolling()
        {
            _polling?.Cancel();
            _pollingTask?.Wait();
        }

        public void OnNext(Message value)
        {
            HoistMessageReceived?.Invoke(this, new HoistMessageEventArgs { ResponseMessage = value });
        }

        public void OnError(Exception error)
        {
            GMLog.Warn("Developer tools connection: " + error.Message);
        }

        public void OnCompleted()
        {
        }

        private void SetState(ConnectionState state)
        {
            var previous = ConnectionModel.CurrentState;
            if (previous != state)
            {
                ConnectionModel.CurrentState = state;
                WBMainWindowController.Instance.EventAggregator.SendMessage(new ConnectionStateUpdateEventArgs(state, previous));
            }
        }
    }
}
