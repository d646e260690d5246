/*
 * Splits an incoming byte stream into framed messages and hands each complete frame to every
 * subscriber. Each byte arrives through OnNext: byte 2 starts capturing, captured bytes go into
 * one shared buffer, and byte 3 ends the frame. At that point the subscribers are notified and the
 * buffer is cleared. Bytes that arrive outside a frame are dropped.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication.Util;

namespace Valtabex.Message.WiFiProtocolParser
{
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistMessageObserver : IObservable<IEnumerable<byte>>, IObserver<byte>
    {
        /// <summary>
        /// Registered subscribers. The list is shared with each Unsubscribe handle that Subscribe
        /// returns.
        /// </summary>
        readonly List<IObserver<IEnumerable<byte>>> observers;
        readonly List<byte> messageBytes;
        bool isParsingMessage;

        public HoistMessageObserver()
        {
            observers = new List<IObserver<IEnumerable<byte>>>();
            messageBytes = new List<byte>();
        }
        public IDisposable Subscribe(IObserver<IEnumerable<byte>> observer)
        {
            if (!observers.Contains(observer))
            {
                // A second Subscribe with the same observer is not added again, but it still gets
                // a new handle.
                observers.Add(observer);
            }
            return new Unsubscribe<IEnumerable<byte>>(observers, observer);
        }

        public void OnNext(byte value)
        {
            if (value == 2)
            {
                isParsingMessage = true;
            }
            if (!isParsingMessage)
            {
                return;
            }
            // A 2 that arrives while a frame is already open is appended like any other byte and
            // does not restart the buffer.
            messageBytes.Add(value);
            if (value != 3) return;

            isParsingMessage = false;
            // Subscribers receive the buffer itself and it is cleared right after, so they must
            // consume or copy it inside their OnNext.
            NotifyObservers();
            messageBytes.Clear();
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        void NotifyObservers()
        {
            // Iterating a snapshot lets an observer unsubscribe during notification without
            // changing the list being enumerated.
            foreach (var observer in observers.ToArray())
            {
                observer.OnNext(messageBytes);
            }
        }
    }
}
