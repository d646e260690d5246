/*
 * Sits between the byte handler and the link layer. Each received byte is handed to a
 * MessageObserver, and assembled messages and errors come back through OnNext and OnError, which
 * raise MessageObservedEvent and ErrorEvent. Outgoing messages go the other way and are written to
 * the byte handler, with ACK and NAK reduced to single control bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication.ByteHandler;
using Valtabex.Message.HoistParser;
using MessageObserver = Valtabex.Message.HoistParser.MessageObserver;

namespace Valtabex.Message.MessageParser;

public class MessageParser : IMessageParser, IObservable<byte>, IObserver<Hoist.Message>
{
    private IByteHandler byteHandler;
    private readonly MessageObserver messageObserver;

    public MessageParser(IByteHandler byteHandler)
    {
        this.byteHandler = byteHandler;
        this.byteHandler.ByteReceivedEvent += HandleNewByte;
        messageObserver = new MessageObserver(this);
        messageObserver.Subscribe(this);
    }

    public event MessageObservedEventHandler? MessageObservedEvent;
    public event MessageParserErrorEventHandler? ErrorEvent;

    private void HandleNewByte(object source, byte receivedByte)
    {
        messageObserver.OnNext(receivedByte);
    }

    public void Send(Hoist.Message message)
    {
        IEnumerable<byte> bytes;
        switch (message)
        {
            case Hoist.ThirdGen.AckMessage:
                // An ACK has no frame, only the control byte 0x04; a NAK likewise is just 0x05.
                bytes = new byte[] { 0x04 };
                break;
            case Hoist.ThirdGen.NakMessage:
                bytes = new byte[] { 0x05 };
                break;
            default:
                // Every other message is sent as its fully built MessageBytes.
                bytes = message.MessageBytes;
                break;
        }

        byteHandler.Write(bytes);
    }

    public IDisposable? Subscribe(IObserver<byte> observer)
    {
        return null;
    }

    public void OnCompleted()
    {
    }

    public void OnError(Exception error)
    {
        ErrorEvent?.Invoke(this, error);
    }

    public void OnNext(Hoist.Message value)
    {
        MessageObservedEvent?.Invoke(this, value);
    }
}
