/*
 * Reassembles telegrams from a byte stream and publishes each one as a Hoist.Message to subscribed
 * observers. The constructor subscribes to the byte source, and every byte passes through
 * HandleMessage. HandleMessage is a state machine that waits for STX, ACK or NAK, collects frame
 * bytes into currentMessage and collapses doubled STX bytes. It ends a frame on an ETX once the
 * minimum length for that telegram type has been reached. A finished frame becomes an AckMessage,
 * a NakMessage or a parsed message, after which the buffer is replaced and the state returns to
 * Idle; parse failures and source errors go to the observers' OnError.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Valtabex.Communication;
using Valtabex.Communication.Util;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Message.HoistParser
{
    /// <summary>
    /// Observes raw bytes and is itself observable as a source of complete messages, sitting
    /// between a byte connection and message consumers.
    /// </summary>
    public class MessageObserver : IObservable<Hoist.Message>, IObserver<byte>
    {
        /// <summary>
        /// Fixed overhead around a write-program frame's program data; such a frame may end once
        /// its count reaches the length byte times the block size plus this value.
        /// </summary>
        private const int WriteProgramMessageLenght = 10;
        /// <summary>
        /// Index of the telegram type, right after the leading STX.
        /// </summary>
        private const int TelegramTypePosition = 1;
        /// <summary>
        /// Index of the byte holding the data length in normal and write-program frames.
        /// </summary>
        private const int TelegramLengthPosition = 4;
        /// <summary>
        /// Minimum sizes, counted as bytes held in currentMessage (STX included, a doubled STX
        /// counted once), before an ETX may end a token, restart or normal frame.
        /// </summary>
        private const int TokenTelegramLength = 6;
        private const int SystemTelegramLength = 7;
        private const int NormalTelegramLength = 7;
        private const byte SystemTelegramDataLength = 0x01;

        private readonly List<IObserver<Hoist.Message>> observers;
        /// <summary>
        /// Bytes of the frame being assembled; replaced with a new list after each frame is
        /// dispatched.
        /// </summary>
        private List<byte> currentMessage;
        private ProtocolState currentState;

        public MessageObserver(IObservable<byte> byteSource)
        {
            this.observers = new List<IObserver<Hoist.Message>>();
            this.currentMessage = new List<byte>();
            // The observer list and buffer are created before subscribing, so they exist when the
            // source starts delivering bytes.
            byteSource.Subscribe(this);
            this.currentState = ProtocolState.Idle;
        }

        /// <summary>
        /// Delegates to the other constructor; the cast selects the IObservable&lt;byte&gt;
        /// overload for the connection.
        /// </summary>
        public MessageObserver(IConnection<byte> byteStream)
            : this((IObservable<byte>)byteStream)
        {
        }

        /// <summary>
        /// When true, bytes that arrive while Idle and are not STX, ACK or NAK are written to the
        /// trace as errors; otherwise they are dropped silently.
        /// </summary>
        public bool ShowOutOfOrderBytes { get; set; }

        public IDisposable Subscribe(IObserver<Hoist.Message> observer)
        {
            // An observer already in the list is not added twice, so it receives each message only
            // once.
            if (!this.observers.Contains(observer))
            {
                this.observers.Add(observer);
            }

            return new Unsubscribe<Hoist.Message>(this.observers, observer);
        }

        public void OnNext(byte value)
        {
            this.HandleMessage(value);
        }

        public void OnError(Exception error)
        {
            // Iterating over a copy lets observers subscribe or unsubscribe inside their callbacks
            // without breaking the loop.
            foreach (var observer in this.observers.ToArray())
            {
                observer.OnError(error);
            }
        }

        /// <summary>
        /// Completion of the byte source is not forwarded to observers, and any partial frame stays
        /// in the buffer.
        /// </summary>
        public void OnCompleted()
        {
        }

        private void HandleMessage(byte value)
        {
            switch (this.currentState)
            {
                case ProtocolState.Idle:
                    switch (value)
                    {
                        case (byte)HeaderBytes.STX:
                            this.currentMessage.Add(value);
                            this.currentState = ProtocolState.Contents;
                            break;
                        // ACK and NAK are complete one-byte messages. The state moves straight to
                        // Done and the recursive call dispatches them at once; Done ignores its
                        // value, so nothing is added twice.
                        case (byte)HeaderBytes.NAK:
                            this.currentMessage.Add(value);
                            this.currentState = ProtocolState.Done;
                            this.HandleMessage(value);
                            break;
                        case (byte)HeaderBytes.ACK:
                            this.currentMessage.Add(value);
                            this.currentState = ProtocolState.Done;
                            this.HandleMessage(value);
                            break;
                        default:
                            if (this.ShowOutOfOrderBytes)
                            {
                                Trace.TraceError("Out of order: <{0:X2}>", value);
                            }

                            break;
                    }

                    break;
                case ProtocolState.Contents:
                    this.currentMessage.Add(value);
                    // An STX inside a frame is stored once and the next byte decides what follows;
                    // a second STX is dropped, so a doubled STX yields one STX byte of content.
                    if (value == (byte)HeaderBytes.STX)
                    {
                        this.currentState = ProtocolState.StxStuff;
                    }
                    else if (this.IsTokenMessage())
                    {
                        // An ETX ends a frame only after the type's minimum size is reached, so
                        // ETX values arriving earlier are kept as content. The type checks run
                        // before the generic length check.
                        if (this.currentMessage.Count >= TokenTelegramLength && value == (byte)HeaderBytes.ETX)
                        {
                            this.currentState = ProtocolState.Done;
                            this.HandleMessage(value);
                        }
                    }
                    else if (this.IsSytemMessage())
                    {
                        if (this.currentMessage.Count >= SystemTelegramLength && value == (byte)HeaderBytes.ETX)
                        {
                            this.currentState = ProtocolState.Done;
                            this.HandleMessage(value);
                        }
                    }
                    else if (this.IsWriteProgramMessage())
                    {
                        // Example: with 2 at index 4, the frame needs 2 * SizeOfBlock + 10 bytes
                        // before an ETX can end it.
                        if (this.HasReceivedExpectedWriteProgramMessageDataBytes() && value == (byte)HeaderBytes.ETX)
                        {
                            this.currentState = ProtocolState.Done;
                            this.HandleMessage(value);
                        }
                    }
                    else if (this.HasReceivedNormalLength())
                    {
                        // Example: with 3 at index 4, the frame can end at an ETX once it holds 3
                        // + 7 = 10 bytes.
                        if (this.currentMessage.Count >= this.currentMessage[TelegramLengthPosition] + NormalTelegramLength && value == (byte)HeaderBytes.ETX)
                        {
                            this.currentState = ProtocolState.Done;
                            this.HandleMessage(value);
                        }
                    }

                    break;

                case ProtocolState.StxStuff:
                    // A byte other than STX is kept as ordinary content, and the state returns to
                    // Contents in both cases; this byte is not tested for ETX.
                    if (value != (byte)HeaderBytes.STX)
                    {
                        this.currentMessage.Add(value);
                    }

                    this.currentState = ProtocolState.Contents;
                    break;
                case ProtocolState.Done:

                    // 02 STX
                    // 03 ETX
                    // 04 ACK
                    // 05 NAK
                    if (this.currentMessage[0] == (byte)HeaderBytes.ACK)
                    {
                        // The first byte of the buffer decides the kind: ACK and NAK become their
                        // own message types, while anything else began with STX and goes to
                        // Hoist.Message.Parse.
                        this.NotifyObservers(new AckMessage());
                    }
                    else if (this.currentMessage[0] == (byte)HeaderBytes.NAK)
                    {
                        this.NotifyObservers(new NakMessage());
                    }
                    else
                    {
                        try
                        {
                            // Parse receives the buffer with doubled STX already collapsed. An
                            // exception from it is passed to every observer's OnError and not
                            // thrown back to the byte source, so the next frame is still handled.
                            this.NotifyObservers(Hoist.Message.Parse(this.currentMessage));
                        }
                        catch (Exception e)
                        {
                            foreach (var observer in this.observers.ToArray())
                            {
                                observer.OnError(e);
                            }
                        }
                    }

                    // A new list is allocated rather than clearing the old one, so the list handed
                    // to Parse is left unchanged.
                    this.currentMessage = new List<byte>();
                    this.currentState = ProtocolState.Idle;
                    break;
            }
        }

        private bool HasReceivedExpectedWriteProgramMessageDataBytes()
        {
            var expectedBytes = this.GetNumberOfExpectedWriteProgramMessageProgramBytes();
            // -1 means the length byte has not yet arrived, which keeps the frame open.
            if (expectedBytes == -1)
            {
                return false;
            }

            return this.currentMessage.Count >= expectedBytes + WriteProgramMessageLenght;
        }

        private int GetNumberOfExpectedWriteProgramMessageProgramBytes()
        {
            var numberOfExpectedDataBytes = this.GetNumberOfExpectedNormalMessageDataBytes();
            if (numberOfExpectedDataBytes >= 0)
            {
                // The length byte counts blocks of SizeOfBlock bytes each.
                return numberOfExpectedDataBytes * Hoist.SharedThirdGenMpcSc.WriteProgramMessage.SizeOfBlock;
            }

            return -1;
        }

        private int GetNumberOfExpectedNormalMessageDataBytes()
        {
            if (!this.HasReceivedNormalLength())
            {
                return -1;
            }

            return this.currentMessage[TelegramLengthPosition];
        }

        private bool IsWriteProgramMessage()
        {
            if (!this.HasReceivedMessageType())
            {
                return false;
            }

            // Write-program frames are recognised by the byte at index 1.
            return this.currentMessage[TelegramTypePosition] == (byte)TelegramType.WriteProgramMessage;
        }

        private bool IsSytemMessage()
        {
            if (!this.HasReceivedMessageType())
            {
                return false;
            }

            // Restart telegrams are the ones handled with the fixed system length.
            return this.currentMessage[TelegramTypePosition] == (byte)TelegramType.Restart;
        }

        private bool IsTokenMessage()
        {
            if (!this.HasReceivedMessageType())
            {
                return false;
            }

            return this.currentMessage[TelegramTypePosition] == (byte)TelegramType.Pass_Token;
        }

        private bool HasReceivedMessageType()
        {
            // True from the second byte on, because the type sits at index 1.
            return this.currentMessage.Count >= TelegramTypePosition + 1;
        }

        private bool HasReceivedNormalLength()
        {
            // True once index 4 exists, that is, from the fifth byte.
            return this.currentMessage.Count > TelegramLengthPosition;
        }

        private void NotifyObservers(Hoist.Message message)
        {
            // A snapshot copy, so observers may change subscriptions while they are being
            // notified.
            foreach (var observer in this.observers.ToArray())
            {
                observer.OnNext(message);
            }
        }
    }
}
