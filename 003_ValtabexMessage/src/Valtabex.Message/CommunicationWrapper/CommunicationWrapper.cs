namespace Valtabex.Message.CommunicationWrapper
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Valtabex.Communication;
    using Valtabex.Message.Enums;
    using Valtabex.Message.Events;
    using Valtabex.Message.Exceptions;
    using Valtabex.Message.HoistParser;
    using Valtabex.Message.HoistParser.Utils;
    using Hoist;

    /// <summary>
    /// Wraps a byte connection for request/response exchanges. The helper lock serialises senders,
    /// and observer errors are routed through ReportError.
    /// </summary>
    public class CommunicationWrapper : ICommunicationWrapper
    {
        /// <summary>
        /// The event raised when a communication error occurs.
        /// </summary>
        public event CommunicationErrorEventHandler CommunicationErrorEvent;

        private readonly IConnection<byte> connection;
        private readonly MessageObserver messageObserver;
        private readonly CommunicationWrapperHelper wrapperHelper;

        public CommunicationWrapper(IConnection<byte> connection, bool autoDisconnect)
        {
            this.connection = connection;
            // The observer and its error handler are wired up before the helper is built, so the
            // helper is given an observer that is already subscribed.
            this.messageObserver = new MessageObserver(connection);
            this.messageObserver.Subscribe(this);
            this.messageObserver.CommunicationErrorEvent += MessageObserverCommunicationErrorEvent;

            this.wrapperHelper = new CommunicationWrapperHelper(this, connection, messageObserver, autoDisconnect);
        }

        /// <summary>
        /// Call this function to send a message and get the response in the return value.
        /// </summary>
        public Message SendAndWait(Message message,
            Type responseType,
            int timeout = 3000,
            int numberOfAttempts = 3)
        {
            // The lock is taken before Send so no other caller can send or await in between and
            // consume this reply. The finally block releases it even when Send or the wait throws.
            this.wrapperHelper.Lock();
            Message response;
            try
            {
                this.Send(message);

                // Blocking wait
                response = this.wrapperHelper.AwaitMessage(responseType, timeout, numberOfAttempts);
            }
            finally
            {
                this.wrapperHelper.Release();
            }

            // A null result after all attempts is turned into an exception. The lock has already
            // been released by this point.
            if (response == null)
            {
                throw new HoistConnectionException("Communication failed");
            }

            return response;
        }

        public List<Message> SendAndWaitForMessages(Message message,
            int amountOfMessages,
            int timeout = 3000)
        {
            this.wrapperHelper.Lock();
            List<Message> response;
            try
            {
                this.Send(message);

                // Unlike SendAndWait, there is no null check here: whatever the helper returns
                // reaches the caller unchanged.
                response = this.wrapperHelper.AwaitMessages(amountOfMessages, timeout);
            }
            finally
            {
                this.wrapperHelper.Release();
            }

            return response;
        }

        /// <summary>
        /// Call this function to send a message on a polled medium and get the response in the return value.
        /// </summary>
        public Message SendAndPoll(Message message,
            Type responseType,
            int timeout = 3000,
            int numberOfAttempts = 3)
        {
            this.wrapperHelper.Lock();
            Message response;
            try
            {
                // This fixed 300 ms pause runs while the lock is held, so every polled call, and
                // every caller queued behind it, waits at least that long.
                Thread.Sleep(300);
                this.Send(message);

                // Blocking wait
                response = this.wrapperHelper.AwaitMessage(responseType, timeout, numberOfAttempts);
            }
            finally
            {
                this.wrapperHelper.Release();
            }

            if (response == null)
            {
                throw new HoistConnectionException("Communication failed");
            }

            return response;
        }

        public List<Message> SendAndPollForMessages(Message message,
            int amountOfMessages,
            int timeout = 3000,
            int numberOfAttempts = 3)
        {
            this.wrapperHelper.Lock();
            List<Message> response;
            try
            {
                Thread.Sleep(300);
                this.Send(message);

                // Blocking wait
                response = this.wrapperHelper.AwaitMessages(amountOfMessages, timeout, numberOfAttempts);
            }
            finally
            {
                this.wrapperHelper.Release();
            }

            return response;
        }

        /// <summary>
        /// These expose the same helper lock, so callers can group several exchanges. Each Lock
        /// must be paired with a Release.
        /// </summary>
        public void Lock()
        {
            this.wrapperHelper.Lock();
        }

        public void Release()
        {
            this.wrapperHelper.Release();
        }

        /// <summary>
        /// Call this function to watch the communication channel for incoming messages.
        /// </summary>
        public IDisposable Subscribe(IObserver<Message> observer)
        {
            // Every call adds another handler, so subscribing twice raises CommunicationErrorEvent
            // twice for each error.
            this.messageObserver.CommunicationErrorEvent += ObserverCommunicationErrorEvent;
            this.wrapperHelper.Subscribe(observer);
            return EmptyDisposable.Instance;
        }

        /// <summary>
        /// Call this function to send a message.
        /// After a successful call the message has been sent.
        /// This function does not guarantee to get a response.
        /// </summary>
        public void Send(Message message)
        {
            // When PrepareSend returns false, nothing is sent and no exception is raised.
            // SendAndWait then runs into its timeout and throws.
            if (this.wrapperHelper.PrepareSend())
            {
                var data = message.GetFullMessage();

                this.wrapperHelper.SendData(data);
            }
        }

        /// <summary>
        /// Called each time an error occurs.
        /// </summary>
        /// <param name="error">The error that occured.</param>
        public void ReportError(Exception error)
        {
            // Restart connection when error occurs
            if (this.connection.IsClosed)
            {
                // The connection is reopened only when it is closed. The receive buffer is cleared
                // either way, before subscribers hear of the error, so bytes left from before the
                // error are not parsed together with new data.
                this.connection.Reopen();
            }

            //clean up any buffers
            wrapperHelper.ResetReceiveBuffer();
            
            // Forward to subscribers
            this.wrapperHelper.ReportError(error);
        }

        /// <summary>
        /// No easy closing mechanism for connection...Therefore just let it run
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Observer errors go through ReportError (reopen, buffer reset, forward). They reach
        /// CommunicationErrorEvent only after Subscribe has attached the second handler.
        /// </summary>
        private void MessageObserverCommunicationErrorEvent(object sender, CommunicationErrorEventArgs eventArgs)
        {
            this.ReportError(eventArgs.Exception);
        }

        private void ObserverCommunicationErrorEvent(object sender, CommunicationErrorEventArgs eventargs)
        {
            this.CommunicationErrorEvent?.Invoke(sender, eventargs);
        }
    }
}
