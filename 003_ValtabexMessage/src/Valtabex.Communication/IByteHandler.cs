using System;
using System.Collections.Generic;
using Valtabex.Communication.SerialPort;

namespace Valtabex.Communication.ByteHandler
{
    public delegate void ByteReceivedEventHandler(object source, byte receivedByte);

    /// <summary>
    /// A byte stream to the hoist: it raises ByteReceivedEvent for each byte received.
    /// </summary>
    public interface IByteHandler : IDisposable
    {
        event ByteReceivedEventHandler ByteReceivedEvent;

        SerialPortHandler.OpenPortResult Open();

        void Write(IEnumerable<byte> bytes);
    }
}
