using System.Collections.Generic;
using Valtabex.Communication.ByteHandler;
using Valtabex.Communication.SerialPort;

namespace Valtabex.Tests
{
    /// <summary>
    /// An IByteHandler whose written bytes come straight back as received bytes.
    /// </summary>
    public class LoopbackByteHandler : IByteHandler
    {
        public event ByteReceivedEventHandler ByteReceivedEvent;

        public SerialPortHandler.OpenPortResult Open() => SerialPortHandler.OpenPortResult.OK;

        public void Write(IEnumerable<byte> bytes)
        {
            foreach (var b in bytes)
            {
                ByteReceivedEvent?.Invoke(this, b);
            }
        }

        public void Dispose()
        {
        }
    }
}
