/*
 * Wraps a System.IO.Ports serial port set to 8 data bits, no parity and one stop bit, and passes
 * every received byte to the subscribed observers. The public constructor opens the port at once
 * and throws HoistConnectionException if that fails. The internal constructor can leave the port
 * closed so that the caller can check Open's result. Received data is read on the port's event and
 * forwarded one byte at a time. Errors go to the optional error handler and then to each
 * observer's OnError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valtabex.Communication.Util;
using Valtabex.Message.Exceptions;

namespace Valtabex.Communication.SerialPort
{
    /// <summary>
    /// A serial port (System.IO.Ports) whose received bytes go to its observers.
    /// </summary>
    public class SerialPortHandler : IConnection<byte>, IDisposable
    {
        public enum OpenPortResult
        {
            OK,
            AlreadyOpen,
            NotFound,
            Error
        }

        private readonly System.IO.Ports.SerialPort port;
        private readonly Action<Exception> errorHandler;
        /// <summary>
        /// Locked while adding and while taking the snapshot for delivery, so that Subscribe can
        /// change the list while bytes are being delivered from a copy.
        /// </summary>
        private readonly List<IObserver<byte>> observers = new List<IObserver<byte>>();

        /// <summary>
        /// Opens the port; throws HoistConnectionException when it cannot be opened.
        /// </summary>
        public SerialPortHandler(string portName, Action<Exception> errorHandler = null, int baudRate = 115200)
            : this(portName, errorHandler, baudRate, true)
        {
        }

        internal SerialPortHandler(string portName, Action<Exception> errorHandler, int baudRate, bool open)
        {
            this.errorHandler = errorHandler;
            port = new System.IO.Ports.SerialPort(portName, baudRate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            port.DataReceived += HandleDataReceived;
            // Port-level errors are turned into IOExceptions that name the event type.
            port.ErrorReceived += (sender, e) => ReportError(new IOException("Serial port error: " + e.EventType));
            if (open)
            {
                var result = Open();
                if (result != OpenPortResult.OK)
                {
                    throw new HoistConnectionException("Could not open " + portName + ": " + result);
                }
            }
        }

        public bool IsClosed => !port.IsOpen;

        public OpenPortResult Open()
        {
            if (port.IsOpen)
            {
                return OpenPortResult.AlreadyOpen;
            }

            try
            {
                port.Open();
                // Drops whatever was already in the receive buffer, so observers only see bytes
                // that arrive after opening.
                port.DiscardInBuffer();
                return OpenPortResult.OK;
            }
            catch (Exception) when (!PortExists())
            {
                return OpenPortResult.NotFound;
            }
            catch (UnauthorizedAccessException)
            {
                return OpenPortResult.AlreadyOpen;
            }
            catch (Exception e)
            {
                ReportError(e);
                return OpenPortResult.Error;
            }
        }

        public void Reopen()
        {
            Close();
            // Open's result is dropped here; only the failures that Open reports through
            // ReportError reach the error handler.
            Open();
        }

        public void Close()
        {
            if (port.IsOpen)
            {
                port.Close();
            }
        }

        public void Write(IEnumerable<byte> bytes)
        {
            var buffer = bytes as byte[] ?? bytes.ToArray();
            port.Write(buffer, 0, buffer.Length);
        }

        public IDisposable Subscribe(IObserver<byte> observer)
        {
            lock (observers)
            {
                if (!observers.Contains(observer))
                {
                    observers.Add(observer);
                }
            }

            return new Unsubscribe<byte>(observers, observer);
        }

        public void Dispose()
        {
            Close();
            port.Dispose();
            // Observers are told the stream completed. The loop runs over a copy, so an observer
            // that unsubscribes during OnCompleted does not break it.
            foreach (var observer in observers.ToArray())
            {
                observer.OnCompleted();
            }
        }

        private bool PortExists()
        {
            // A name counts as present if the system lists it or if it is an existing file path.
            return System.IO.Ports.SerialPort.GetPortNames().Contains(port.PortName) || File.Exists(port.PortName);
        }

        private void HandleDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // BytesToRead sizes the buffer, and Read's count decides how many bytes are sent
                // on. With 3 bytes waiting, byte 0 goes to every observer, then byte 1, then byte
                // 2.
                var buffer = new byte[port.BytesToRead];
                var count = port.Read(buffer, 0, buffer.Length);
                IObserver<byte>[] current;
                lock (observers)
                {
                    current = observers.ToArray();
                }

                for (var i = 0; i < count; i++)
                {
                    foreach (var observer in current)
                    {
                        observer.OnNext(buffer[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportError(ex);
            }
        }

        private void ReportError(Exception e)
        {
            errorHandler?.Invoke(e);
            foreach (var observer in observers.ToArray())
            {
                observer.OnError(e);
            }
        }
    }
}
