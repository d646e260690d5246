/*
 * Provides request/response messaging over a serial port handler. Callers send a hoist message and
 * block on an AutoResetEvent until OnNext, which receives each incoming message as an observer,
 * delivers a reply of an accepted type. The sending thread and the receiving callback share
 * acceptedMessageTypes, receivedResponse and innerException. A send-and-wait step clears
 * innerException, pre-fills receivedResponse with an EmptyMessage, sets the accepted types and
 * resets the event before writing, so an unchanged EmptyMessage after the wait means a timeout.
 * When the reply is an AckMessage, the poll methods fetch the data with token messages, and
 * incoming WiFi fragments are reassembled before matching and passed on to subscribed observers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Valtabex.Communication;
using Valtabex.Communication.SerialPort;
using Valtabex.Communication.Util;
using Valtabex.Message.Enums;
using Valtabex.Message.Events;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.WiFi;
using Valtabex.Message.WiFiParser;

namespace Valtabex.Message.CommunicationWrapper
{
    public class CommunicationWrapper : ICommunicationWrapper
    {
        /// <summary>
        /// Default wait per attempt in milliseconds; with DefaultNumberOfAttempts of 3, a silent
        /// device blocks SendAndWait for about 9 seconds before it gives up.
        /// </summary>
        public const int DefaultMessageTimeout = 3000;
        /// <summary>
        /// Offset within MessageBytes of the control byte whose Last flag marks the final fragment
        /// of an incoming WiFi message.
        /// </summary>
        private const int ControlByteIndex = 6;
        private const int OneMessage = 1;
        private const int DefaultNumberOfAttempts = 3;
        /// <summary>
        /// Each poll token waits 100 ms, and PollMessage sends up to NumberOfPollTokens of them, so
        /// with 5 tokens an empty poll lasts about 500 ms.
        /// </summary>
        private const int TokenTimeoutMs = 100;
        private const int NumberOfPollTokens = 5;
        /// <summary>
        /// Extra wait in PollMessageOnce for an acknowledgement after a reply of an unexpected type
        /// arrives.
        /// </summary>
        private const int AckTimeoutMs = 60;

        private readonly SerialPortHandler serialPort;
        /// <summary>
        /// Signalled by OnNext when an accepted message arrives; each waiting step resets it first
        /// so a signal left over from a late reply to an earlier request cannot end the new wait
        /// early.
        /// </summary>
        private readonly AutoResetEvent waitForResponseHandle;
        /// <summary>
        /// Last error reported through OnError; cleared at the start of each request and read by
        /// BuildEmptyMessageResponse to choose the error code of a timeout result.
        /// </summary>
        private Exception innerException;
        /// <summary>
        /// Types OnNext treats as the awaited reply; an empty array means nothing is awaited, and
        /// EmptyMessage in it means any message is accepted.
        /// </summary>
        private Type[] acceptedMessageTypes;
        /// <summary>
        /// Reply slot shared with OnNext; waiting steps pre-fill it with an EmptyMessage, so
        /// finding an EmptyMessage after WaitOne means no accepted reply arrived.
        /// </summary>
        private Message.Hoist.Message receivedResponse;
        /// <summary>
        /// Monitor object guarding the requests; it is reentrant, so public methods can call each
        /// other and can run inside Lock/Release on the same thread.
        /// </summary>
        private object communicationLock;
        private List<IObserver<Message.Hoist.Message>> observers;
        private bool exceptionsEnabled;

        /// <summary>
        /// Fragments of an incoming WiFi message, collected until the last one arrives.
        /// </summary>
        private List<Message.Hoist.Message> receivedMessageList;

        /// <summary>
        /// exceptionsEnabled decides whether a timeout throws TimeoutException or returns an
        /// EmptyMessage.
        /// </summary>
        public CommunicationWrapper(SerialPortHandler serialPort, bool exceptionsEnabled = false)
        {
            this.serialPort = serialPort;
            this.exceptionsEnabled = exceptionsEnabled;
            waitForResponseHandle = new AutoResetEvent(false);
            acceptedMessageTypes = new Type[0];
            receivedResponse = null;
            communicationLock = new object();
            observers = new List<IObserver<Message.Hoist.Message>>();
            receivedMessageList = new List<Message.Hoist.Message>();
        }

        public event CommunicationErrorEventHandler CommunicationErrorEvent;

        public SourceAddress SourceAddress
        {
            get { return SourceAddress.Service_PC; }
        }

        /// <summary>
        /// Sends the request accepting any reply or an acknowledgement, retrying only on silence.
        /// An AckMessage switches to token polling, while any other reply counts as the first of
        /// amountOfMessages and the rest are awaited passively. The list is empty when every
        /// attempt timed out; otherwise it holds amountOfMessages entries, with EmptyMessage for
        /// those that never came.
        /// </summary>
        public List<Message.Hoist.Message> SendAndPollForMessages(Message.Hoist.Message message, int amountOfMessages, int timeout = DefaultMessageTimeout, int numberOfAttempts = DefaultNumberOfAttempts)
        {
            lock (communicationLock)
            {
                List<Message.Hoist.Message> responseMessages = new List<Message.Hoist.Message>();
                
                for (int i = 0; i < numberOfAttempts; i++)
                {
                    // Passing EmptyMessage as the response type makes IsWaitingForType accept any
                    // incoming message, so the first one of any type ends the wait.
                    var response = SendAndWaitForMessageOrAck(message, typeof(EmptyMessage), timeout);

                    if (response is EmptyMessage)
                    {
                        continue;
                    }

                    if (response is AckMessage)
                    {
                        responseMessages.AddRange(PollForMessages(message, amountOfMessages, timeout));
                        break;
                    }

                    responseMessages.Add(response);
                    // With amountOfMessages of 1 this waits for none; below 1 the count is
                    // negative and the List constructor in WaitForMessages throws
                    // ArgumentOutOfRangeException.
                    responseMessages.AddRange(WaitForMessages(message, amountOfMessages - 1, timeout));
                    break;
                }

                return responseMessages;
            }
        }

        /// <summary>
        /// Sends and waits for responseType or an acknowledgement; an acknowledgement means the
        /// reply is fetched with up to five poll tokens. An attempt succeeds only on an exact type
        /// match. If all attempts fail it throws when exceptions are enabled, else returns an
        /// EmptyMessage coded from the last reported error.
        /// </summary>
        public Message.Hoist.Message SendAndPoll(Message.Hoist.Message message, Type responseType, int timeout = DefaultMessageTimeout, int numberOfAttempts = DefaultNumberOfAttempts)
        {
            lock (communicationLock)
            {
                Message.Hoist.Message receivedMessage = null;
                for (int i = 0; i < numberOfAttempts; i++)
                {
                    receivedMessage = SendAndWaitForMessageOrAck(message, responseType, timeout);
                    if (receivedMessage is AckMessage)
                    {
                        receivedMessage = PollMessage(message, responseType, NumberOfPollTokens);
                    }

                    // An EmptyMessage from a timeout or an unsuccessful poll lands here too and,
                    // unless responseType is EmptyMessage itself, causes another attempt.
                    if (receivedMessage.GetType() == responseType)
                    {
                        break;
                    }

                    receivedMessage = null;
                }

                if (receivedMessage != null)
                {
                    return receivedMessage;
                }

                // Returns normally when exceptions are disabled, so the empty result below is what
                // callers then get.
                ThrowTimeoutException(numberOfAttempts, responseType, timeout);

                return BuildEmptyMessageResponse(message);
            }
        }

        /// <summary>
        /// Holds the lock for the whole retry loop so no other request can interleave its replies.
        /// </summary>
        public Message.Hoist.Message SendAndWait(Message.Hoist.Message message, Type responseType, int timeout = DefaultMessageTimeout, int numberOfAttempts = DefaultNumberOfAttempts)
        {
            lock (communicationLock)
            {
                return SendAndWaitForMessage(message, responseType, timeout, numberOfAttempts);
            }
        }

        /// <summary>
        /// Lets a caller hold the channel across several requests; each call must be matched by
        /// Release on the same thread, since Monitor.Exit throws SynchronizationLockException for a
        /// thread that does not own the lock.
        /// </summary>
        public void Lock()
        {
            Monitor.Enter(communicationLock);
        }

        public void Release()
        {
            Monitor.Exit(communicationLock);
        }

        /// <summary>
        /// Write without waiting: accepted types are cleared first, so any reply is only passed to
        /// observers and never stored as a response.
        /// </summary>
        public void Send(Message.Hoist.Message message)
        {
            lock (communicationLock)
            {
                Trace.WriteLine("CommunicationWrapper transmitting: " + message);
                SetupWaitingForNoMessage();
                WriteToPort(message.MessageBytes);
            }
        }

        /// <summary>
        /// Runs for each incoming message without taking communicationLock, which is why the reply
        /// is handed to the waiting thread through receivedResponse and the event.
        /// </summary>
        public void OnNext(Message.Hoist.Message value)
        {
            Trace.WriteLine(DateTime.Now + " CommunicationWrapper Received: " + value);
            if (IsIncomingWifiMessage(value))
            {
                // Fragments come back as null and are swallowed here; observers only see the
                // assembled WifiMessage.
                value = ParseFromMessagesToWifi(value);
                if (value == null)
                {
                    return;
                }
            }

            if (IsWaitedMessage(value))
            {
                // Clearing the accepted types right after storing the reply keeps later messages
                // from overwriting it before the waiting thread reads it.
                receivedResponse = value;
                SetupWaitingForNoMessage();
                waitForResponseHandle.Set();
            }

            NotifyObservers(value);
        }

        public void OnError(Exception error)
        {
            Trace.WriteLine(DateTime.Now + " CommunicationWrapper OnError: " + error.Message);
            // Kept so the next timeout result can report IncorrectResponse or CorruptResponse
            // instead of NoResponse.
            innerException = error;
            if (CommunicationErrorEvent != null)
            {
                CommunicationErrorEvent(this, new CommunicationErrorEventArgs(error));
            }
        }

        public void OnCompleted()
        {
            Trace.WriteLine(DateTime.Now + " CommunicationWrapper OnCompleted: " + GetType().Name);
        }

        /// <summary>
        /// Subscribing the same observer twice keeps a single entry, though each call still returns
        /// its own disposable.
        /// </summary>
        public IDisposable Subscribe(IObserver<Message.Hoist.Message> observer)
        {
            if (!observers.Contains(observer))
            {
                observers.Add(observer);
            }

            return new Unsubscribe<Message.Hoist.Message>(observers, observer);
        }

        public void Dispose()
        {
            serialPort?.Dispose();
            waitForResponseHandle?.Dispose();
        }

        /// <summary>
        /// Writes the request and passively collects amountOfMessages replies, each waited for up
        /// to timeout; missing ones are filled with EmptyMessage entries.
        /// </summary>
        public List<Message.Hoist.Message> SendAndWaitForMessages(Message.Hoist.Message message, int amountOfMessages, int timeout = DefaultMessageTimeout)
        {
            lock (communicationLock)
            {
                innerException = null;
                WriteToPort(message);
                return WaitForMessages(message, amountOfMessages, timeout);
            }
        }

        /// <summary>
        /// Example: with the default 5 tokens at 100 ms each, a silent device yields an
        /// EmptyMessage after about 500 ms; the first non-empty result ends polling early.
        /// </summary>
        private Message.Hoist.Message PollMessage(Message.Hoist.Message message, Type responseType, int timesToPoll = NumberOfPollTokens)
        {
            for (int i = 0; i < timesToPoll; i++)
            {
                Message.Hoist.Message receivedMessage = PollMessageOnce(message, responseType, TokenTimeoutMs);
                if (!(receivedMessage is EmptyMessage))
                {
                    return receivedMessage;
                }
            }

            return BuildEmptyMessageResponse(message);
        }

        /// <summary>
        /// Sends one token and accepts any message as the reply. A Nak counts as nothing received.
        /// A reply matching responseType, or any reply when EmptyMessage is requested, is
        /// acknowledged and returned. Any other reply triggers a further 60 ms wait: an AckMessage
        /// arriving then is returned as is, otherwise an acknowledgement is sent and whatever was
        /// stored, possibly an EmptyMessage, is returned.
        /// </summary>
        private Message.Hoist.Message PollMessageOnce(Message.Hoist.Message message, Type responseType, int timeoutMs = TokenTimeoutMs)
        {
            lock (communicationLock)
            {
                innerException = null;
                receivedResponse = BuildEmptyMessageResponse(message);
                SetupWaitingForAnyMessage();

                TokenMessage tokenMessage = new TokenMessage(message.DestinationAddress, message.SourceAddress);
                waitForResponseHandle.Reset();
                WriteToPort(tokenMessage);
                waitForResponseHandle.WaitOne(timeoutMs);

                if (receivedResponse is EmptyMessage)
                {
                    return receivedResponse;
                }

                if (receivedResponse is NakMessage)
                {
                    return BuildEmptyMessageResponse(message);
                }

                if (responseType == typeof(EmptyMessage))
                {
                    SendAckMessage();
                    return receivedResponse;
                }

                if (receivedResponse.GetType() == responseType)
                {
                    SendAckMessage();
                    return receivedResponse;
                }

                // The mismatched reply is discarded; the accepted types are set again because
                // OnNext cleared them when it stored that reply.
                receivedResponse = BuildEmptyMessageResponse(message);
                SetupWaitingForAnyMessage();
                waitForResponseHandle.Reset();
                waitForResponseHandle.WaitOne(AckTimeoutMs);

                if (receivedResponse is AckMessage)
                {
                    return receivedResponse;
                }

                SendAckMessage();
                return receivedResponse;
            }
        }

        /// <summary>
        /// Writes the single acknowledgement byte straight to the port, bypassing message framing,
        /// tracing and the accepted-type state.
        /// </summary>
        private void SendAckMessage()
        {
            serialPort.Write(new byte[] { 4 });
        }

        /// <summary>
        /// A WiFi request is split into hoist messages by WriteMessage, and each attempt sends all
        /// of them in order, each waiting up to timeout for responseType, so only the last one's
        /// reply is judged. Example: three parts, 3000 ms and three attempts can block for up to 27
        /// seconds.
        /// </summary>
        private Message.Hoist.Message SendAndWaitForMessage(
            Message.Hoist.Message message,
            Type responseType,
            int timeout,
            int numberOfAttempts)
        {
            IEnumerable<Message.Hoist.Message> messages = null;
            if (message is WifiMessage)
            {
                messages = ParseFromWifiToMessage(message as IWifiWriteMessage);
            }
            else
            {
                messages = new List<Message.Hoist.Message> { message };
            }

            Message.Hoist.Message receivedMessage = null;
            for (int i = 0; i < numberOfAttempts; i++)
            {
                foreach (Message.Hoist.Message messageToSend in messages)
                {
                    receivedMessage = SendAndWaitForMessage(messageToSend, responseType, timeout);
                }

                if (receivedMessage != null)
                {
                    // Unlike SendAndPoll, subclasses of responseType also end the retries.
                    if (receivedMessage?.GetType() == responseType || receivedMessage.GetType().IsSubclassOf(responseType))
                    {
                        Trace.WriteLine("\n" + DateTime.Now + " CommunicationWrapper received awaited response: " + receivedMessage);
                        break;
                    }
                }
            }

            // A non-empty reply of another type skips this branch and is returned as is.
            if (receivedMessage is EmptyMessage)
            {
                Trace.TraceError(DateTime.Now + " CommunicationWrapper timed out waiting for response to message: " + message);
                // Rebuilt so the error code reflects the innerException recorded during the last
                // attempt.
                receivedMessage = BuildEmptyMessageResponse(message);
                ThrowTimeoutException(numberOfAttempts, responseType, timeout);
            }

            return receivedMessage;
        }

        /// <summary>
        /// Polls once per expected message, accepting any type, and stops at the first empty poll;
        /// the rest is padded with EmptyMessage entries, so for a non-negative count the list holds
        /// exactly amountOfMessages items. Example: expecting 4 and receiving 2 gives 2 replies
        /// followed by 2 EmptyMessage entries.
        /// </summary>
        private List<Message.Hoist.Message> PollForMessages(Message.Hoist.Message requestMessage, int amountOfMessages, int timesToPoll = NumberOfPollTokens)
        {
            var responseMessages = new List<Message.Hoist.Message>(amountOfMessages);

            int i = 0;
            for (; i < amountOfMessages; i++)
            {
                receivedResponse = PollMessage(requestMessage, typeof(EmptyMessage), timesToPoll);
                if (receivedResponse is EmptyMessage)
                {
                    break;
                }

                responseMessages.Add(receivedResponse);
            }

            for (; i < amountOfMessages; i++)
            {
                responseMessages.Add(BuildEmptyMessageResponse(requestMessage));
            }

            return responseMessages;
        }

        /// <summary>
        /// Same padding scheme as PollForMessages but without tokens: each slot waits up to timeout
        /// for any message, and one silent slot ends the collection.
        /// </summary>
        private List<Message.Hoist.Message> WaitForMessages(Message.Hoist.Message requestMessage, int amountOfMessages, int timeout = DefaultMessageTimeout)
        {
            var responseMessages = new List<Message.Hoist.Message>(amountOfMessages);

            int i = 0;
            for (; i < amountOfMessages; i++)
            {
                // Set again on every pass because OnNext clears the accepted types after each
                // stored reply.
                receivedResponse = BuildEmptyMessageResponse(requestMessage);
                SetupWaitingForAnyMessage();
                waitForResponseHandle.Reset();
                waitForResponseHandle.WaitOne(timeout);
                if (receivedResponse is EmptyMessage)
                {
                    break;
                }

                responseMessages.Add(receivedResponse);
            }

            for (; i < amountOfMessages; i++)
            {
                responseMessages.Add(BuildEmptyMessageResponse(requestMessage));
            }

            return responseMessages;
        }
        
        /// <summary>
        /// Does nothing unless exceptionsEnabled; the saved error text goes into the message, and
        /// innerException is cleared so it is not reported again.
        /// </summary>
        private void ThrowTimeoutException(int numberOfAttempts, Type responseType, int timeout)
        {
            if (exceptionsEnabled)
            {
                var savedInnerException = innerException;
                innerException = null;
                throw new TimeoutException(
                    string.Format("Attempted to transmit message {0} times; ", numberOfAttempts) +
                    string.Format("Waiting on correct response {0} timed out after {1} ms. ", responseType, timeout) +
                    "Inner exception: " + savedInnerException);
            }
        }

        /// <summary>
        /// Accepts only responseType, not acknowledgements; clearing the accepted types after the
        /// wait keeps a late reply from being stored or signalling the event.
        /// </summary>
        private Message.Hoist.Message SendAndWaitForMessage(Message.Hoist.Message message, Type responseType, int timeout)
        {
            innerException = null;
            receivedResponse = new EmptyMessage(
                message.DestinationAddress,
                message.SourceAddress,
                EmptyMessageError.NoResponse);
            SetupWaitingForMessage(responseType);
            waitForResponseHandle.Reset();
            WriteToPort(message);
            waitForResponseHandle.WaitOne(timeout);
            SetupWaitingForNoMessage();
            return receivedResponse;
        }

        /// <summary>
        /// Chooses the error code from innerException's simple type name, so a class with that
        /// exact name matches whatever its namespace, while a subclass with another name falls back
        /// to NoResponse.
        /// </summary>
        private EmptyMessage BuildEmptyMessageResponse(Message.Hoist.Message message)
        {
            if (innerException == null)
            {
                return new EmptyMessage(
                    message.DestinationAddress,
                    message.SourceAddress,
                    EmptyMessageError.NoResponse);
            }

            switch (innerException.GetType().Name)
            {
                case "ResponseTypeMismatchException":
                    return new EmptyMessage(
                        message.DestinationAddress,
                        message.SourceAddress,
                        EmptyMessageError.IncorrectResponse);
                case "MessageParserException":
                    return new EmptyMessage(
                        message.DestinationAddress,
                        message.SourceAddress,
                        EmptyMessageError.CorruptResponse);
                default:
                    return new EmptyMessage(
                        message.DestinationAddress,
                        message.SourceAddress,
                        EmptyMessageError.NoResponse);
            }
        }

        private void WriteToPort(Message.Hoist.Message message)
        {
            Trace.WriteLine(DateTime.Now + 
                " CommunicationWrapper Transmitting: " + message);
            WriteToPort(message.MessageBytes);
        }

        private void WriteToPort(IEnumerable<byte> messageBytes)
        {
            serialPort.Write(messageBytes);
        }

        private IEnumerable<Message.Hoist.Message> ParseFromWifiToMessage(IWifiWriteMessage wifiMessage)
        {
            return wifiMessage.WriteMessage();
        }

        /// <summary>
        /// Returns null for debug telegrams, for senders other than the two master addresses, and
        /// for fragments that are not last, and OnNext drops these. A last fragment, or a
        /// single-message type, turns the collected list into one WifiMessage and starts a new
        /// list.
        /// </summary>
        private Message.Hoist.Message ParseFromMessagesToWifi(Message.Hoist.Message message)
        {
            if (message.TelegramType == TelegramType.Debug || (
                message.SourceAddress != SourceAddress.Master_MS1 &&
                message.SourceAddress != SourceAddress.Master_Comm_Module))
            {
                return null;
            }

            receivedMessageList.Add(message);
            // ElementAt throws ArgumentOutOfRangeException when MessageBytes holds fewer than
            // seven bytes.
            var controlByte = (ControlByte)message.MessageBytes.ElementAt(ControlByteIndex);
            if (controlByte.HasFlag(ControlByte.Last) || message is IWifiSingleMessage)
            {
                WifiMessage wifiMessage = WifiMessageParser.ParseMessage(receivedMessageList); 
                Trace.WriteLine(DateTime.Now + 
                    " CommunicationWrapper Finished building incoming WifiMessage: " + wifiMessage);
                receivedMessageList = new List<Message.Hoist.Message>();
                return wifiMessage;
            }

            return null;
        }

        /// <summary>
        /// While a reply is awaited, the decision rests only on the first accepted type, so
        /// reassembly happens only when WifiMessage is expected first. When idle, acknowledgements
        /// and restart telegrams are excluded, and any message type whose name contains WIFI is
        /// reassembled.
        /// </summary>
        private bool IsIncomingWifiMessage(Message.Hoist.Message message)
        {
            if (acceptedMessageTypes.Length != 0)
            {
                return acceptedMessageTypes[0] == typeof(WifiMessage);
            }

            if (message is AckMessage)
            {
                return false;
            }

            if (message is NakMessage)
            {
                return false;
            }

            return message.MessageType.ToString().Contains("WIFI") && 
                !(message.TelegramType == TelegramType.Restart); 
        }

        private void NotifyObservers(Message.Hoist.Message message)
        {
            Trace.WriteLine(DateTime.Now + " Notifying about " + message);
            // Iterates over a copy so an observer may subscribe or unsubscribe from inside OnNext
            // without breaking the enumeration.
            foreach (var observer in observers.ToArray())
            {
                observer.OnNext(message);
            }
        }
        
        private bool IsWaitedMessage(Message.Hoist.Message message)
        {
            return IsWaitingForType(message.GetType());
        }

        /// <summary>
        /// Example: with accepted types {EmptyMessage, AckMessage} every type returns true; with
        /// {responseType, AckMessage} only those two do; with an empty array nothing does.
        /// </summary>
        private bool IsWaitingForType(Type typeToCheck)
        {
            foreach (Type messageType in acceptedMessageTypes)
            {
                if (messageType == typeof(EmptyMessage))
                {
                    // If waiting for 'no response', just return true to indicate receiving of anything
                    return true;
                }

                if (messageType == typeToCheck)
                {
                    return true;
                }
            }

            return false;
        }

        private void SetupWaitingForNoMessage()
        {
            acceptedMessageTypes = new Type[0];
        }

        private void SetupWaitingForAnyMessage()
        {
            SetupWaitingForMessages(typeof(EmptyMessage));
        }

        private void SetupWaitingForMessage(Type type)
        {
            SetupWaitingForMessages(type);
        }

        private void SetupWaitingForMessages(params Type[] types)
        {
            acceptedMessageTypes = types;
        }

        /// <summary>
        /// Accepts responseType or an AckMessage. Unlike the single-type wait, the accepted types
        /// stay set after a timeout; OnNext clears them only once it stores a match.
        /// </summary>
        private Message.Hoist.Message SendAndWaitForMessageOrAck(Message.Hoist.Message message, Type responseType, int timeout = DefaultMessageTimeout)
        {
            lock (communicationLock)
            {
                innerException = null;
                receivedResponse = BuildEmptyMessageResponse(message);
                SetupWaitingForMessages(responseType, typeof(AckMessage));
                waitForResponseHandle.Reset();
                WriteToPort(message);
                waitForResponseHandle.WaitOne(timeout);
                return receivedResponse;
            }
        }
    }
}
