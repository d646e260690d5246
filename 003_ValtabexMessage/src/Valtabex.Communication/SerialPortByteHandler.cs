/*
 * Adapts SerialPortHandler to IByteHandler. Open creates a fresh port unless one is already open,
 * subscribes this handler to it, and re-raises each byte the port delivers as ByteReceivedEvent.
 * Write uses whatever port Open created, so it needs Open to have been called first.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication.SerialPort;

namespace Valtabex.Communication.ByteHandler.SerialPortByteHandler
{
    /// <summary>
    /// IByteHandler over a serial port.
    /// </summary>
    public class SerialPortByteHandler : IByteHandler, IObserver<byte>
    {
        private readonly string comPort;
        private readonly int baudRate;
        private SerialPortHandler serialPort;
        private IDisposable subscription;

        public SerialPortByteHandler(string comPort, int baudRate)
        {
            this.comPort = comPort;
            this.baudRate = baudRate;
        }

        public event ByteReceivedEventHandler ByteReceivedEvent;

        public SerialPortHandler.OpenPortResult Open()
        {
            if (serialPort != null && !serialPort.IsClosed)
            {
                return SerialPortHandler.OpenPortResult.AlreadyOpen;
            }

            serialPort?.Dispose();
            // The port is built with open set to false, so Open's result is returned instead of
            // the constructor throwing. With no error handler, errors reach only the observers,
            // and OnError ignores them here.
            serialPort = new SerialPortHandler(comPort, null, baudRate, false);
            subscription = serialPort.Subscribe(this);
            return serialPort.Open();
        }

        public void Write(IEnumerable<byte> bytes)
        {
            serialPort.Write(bytes);
        }

        public void OnNext(byte value)
        {
            ByteReceivedEvent?.Invoke(this, value);
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        public void Dispose()
        {
            subscription?.Dispose();
            serialPort?.Dispose();
            serialPort = null;
        }
    }
}
