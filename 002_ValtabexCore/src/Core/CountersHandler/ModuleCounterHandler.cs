/*
 * Reads and writes module counters with GetEeCounter and SetEeCounter messages. A read reply whose
 * parameter is ushort.MaxValue means the module lacks the counter, and any other mismatched
 * parameter means the wrong counter answered. Each write is verified by reading the value back.
 * Reads and writes retry up to three times on these failures. UpdateCounter runs a Counter's
 * pending read, write and reset in that order and marks it completed or unavailable through the
 * Counter's own state methods.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Core.Exceptions.ThirdGen;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.CountersHandler
{
    public class ModuleCounterHandler : IModuleCounterHandler
    {
        /// <summary>
        /// Reply parameter value meaning the module has no such counter.
        /// </summary>
        private const ushort UnavailableCounterIndex = ushort.MaxValue;
        /// <summary>
        /// Value written when a counter is reset.
        /// </summary>
        private const int DefaultCounterValue = 0;
        /// <summary>
        /// Attempts per Read or Write before the last caught exception is rethrown.
        /// </summary>
        private const int NumberOfAttempts = 3;

        /// <summary>
        /// Both unavailable and wrong-counter replies are retried, so a missing counter costs three
        /// round trips before CounterUnavailableException surfaces. Other exceptions propagate
        /// immediately.
        /// </summary>
        public int Read(IProductCommunicationHandler communicationHandler, int counterIndex, ModuleType moduleType)
        {
            var exception = new System.Exception();
            int result;
            for (var i = 0; i < NumberOfAttempts; i++)
            {
                try
                {
                    result = AttemptToRead(communicationHandler, counterIndex, moduleType);
                    return result;
                }
                catch (CounterUnavailableException e)
                {
                    exception = e;
                    continue;
                }
                catch (WrongCounterException e)
                {
                    exception = e;
                    continue;
                }
            }

            throw exception;
        }

        /// <summary>
        /// Stores the read result into the Counter's nullable Value.
        /// </summary>
        public void Read(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType)
        {
            counter.Value = Read(communicationHandler, counter.Index, moduleType);
        }

        /// <summary>
        /// Retries on read-back mismatch, wrong counter or unavailable counter, and rethrows the
        /// last of these after three failures.
        /// </summary>
        public void Write(IProductCommunicationHandler communicationHandler, int index, int value, ModuleType moduleType)
        {
            var exception = new System.Exception();
            for (var i = 0; i < NumberOfAttempts; i++)
            {
                try
                {
                    AttemptToWrite(communicationHandler, index, value, moduleType);
                    return;
                }
                catch (CounterWriteException e)
                {
                    exception = e;
                    continue;
                }
                catch (WrongCounterException e)
                {
                    exception = e;
                    continue;
                }
                catch (CounterUnavailableException e)
                {
                    exception = e;
                    continue;
                }
            }

            throw exception;
        }

        /// <summary>
        /// counter.Value must hold a value, since reading .Value from an empty nullable throws
        /// InvalidOperationException. If every write attempt mismatches, the counter takes the
        /// RemainingValue carried by the exception before it is rethrown.
        /// </summary>
        public void Write(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType)
        {
            try
            {
                Write(
                    communicationHandler, 
                    counter.Index, 
                    counter.Value.Value,
                    moduleType);
            }
            catch (CounterWriteException writeException)
            {
                counter.Value = writeException.RemainingValue;
                throw;
            }
        }

        /// <summary>
        /// The finally block marks the counter unavailable even when throwing. The exception is
        /// raised only if a plain read, write or reset was pending, so counters with nothing
        /// explicit pending are marked silently.
        /// </summary>
        public void UpdateUnavailableCounter(Counter counter, ModuleType moduleType)
        {
            try
            {
                if (RequiresExplicitUpdate(counter))
                    throw new CounterUnavailableException(counter, moduleType);                        
            }
            finally
            {
                counter.SetToBeUnavailable();
            }
        }
        
        /// <summary>
        /// Each check runs after the previous step may have changed the counter's state. An
        /// exception from one step skips the steps after it.
        /// </summary>
        public void UpdateCounter(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType)
        {
            if (counter.ShouldBeRead())
                HandleReadingCounter(communicationHandler, counter, moduleType);

            if (counter.ToBeWritten())
                HandleWritingCounter(communicationHandler, counter, moduleType);

            if (counter.ShouldBeReset())
                HandleResettingCounter(communicationHandler, counter, moduleType);
        }

        /// <summary>
        /// An unavailable counter is passed to UpdateUnavailableCounter, which rethrows only when
        /// the read was explicit. WrongCounterException after retries still propagates.
        /// </summary>
        private void HandleReadingCounter(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType)
        {
            try
            {
                Read(communicationHandler, counter, moduleType);
                counter.SetToBeCompleted();
            }
            catch (CounterUnavailableException)
            {
                UpdateUnavailableCounter(counter, moduleType);
            }
        }

        /// <summary>
        /// Unlike read and reset, an unavailable counter during a write is always rethrown after
        /// marking.
        /// </summary>
        private void HandleWritingCounter(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType)
        {
            try
            {
                Write(communicationHandler, counter, moduleType);
                counter.SetToBeCompleted();
            }
            catch (CounterUnavailableException)
            {
                counter.SetToBeUnavailable();
                throw;
            }
        }

        /// <summary>
        /// The write is skipped when Value is already 0. A null Value compares unequal to 0, so it
        /// is set and written. Example: Value 7 becomes 0, is written, and is completed, while
        /// Value 0 is completed with no communication.
        /// </summary>
        private void HandleResettingCounter(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType)
        {
            try
            {
                if (counter.Value != DefaultCounterValue)
                {
                    counter.Value = DefaultCounterValue;
                    Write(communicationHandler, counter, moduleType);
                }

                counter.SetToBeCompleted();
            }
            catch (CounterUnavailableException)
            {
                UpdateUnavailableCounter(counter, moduleType);
            }
        }

        private bool RequiresExplicitUpdate(Counter counter)
        {
            return counter.ToBeRead() || counter.ToBeWritten() || counter.ToBeReset();
        }

        /// <summary>
        /// The unavailable check comes first, so a reply parameter of 65535 is never reported as a
        /// wrong counter. The index is sent as a ushort, but the reply is compared with the
        /// original int.
        /// </summary>
        private int AttemptToRead(IProductCommunicationHandler communicationHandler, int counterIndex, ModuleType moduleType)
        {
            var getEeCounterMessage = new GetEeCounterMessage(
                moduleType.GetDestination(),
                SourceAddress.Service_PC,
                (ushort) counterIndex);
            var type = typeof(GetEeCounterResponse);
            var getEeCounterResponse = 
                communicationHandler.Send(getEeCounterMessage, type) as GetEeCounterResponse;

            if (getEeCounterResponse.Parameter == UnavailableCounterIndex)
                throw new CounterUnavailableException(counterIndex, moduleType);

            if (getEeCounterResponse.Parameter != counterIndex)
                throw new WrongCounterException(counterIndex, getEeCounterResponse.Parameter, moduleType);

            return (int) getEeCounterResponse.CounterValue;
        }

        /// <summary>
        /// Index and value are cast to ushort, and the read-back is compared with the cast value.
        /// For example, 70000 is sent as 4464 and 4464 is expected back. Exceptions from the
        /// read-back are not caught here but by Write's retry loop.
        /// </summary>
        private void AttemptToWrite(IProductCommunicationHandler communicationHandler, int index, int value, ModuleType moduleType)
        {
            ushort parameter = (ushort) index;
            ushort counterValue = (ushort) value;
            var setCounterMessage = new SetEeCounterMessage(
                moduleType.GetDestination(),
                SourceAddress.Service_PC,
                parameter,
                counterValue);
            communicationHandler.Send(setCounterMessage, typeof(SetEeCounterResponse));

            int actualValue = AttemptToRead(communicationHandler, index, moduleType);
            if (actualValue != counterValue)
                throw new CounterWriteException(index, moduleType, counterValue, actualValue);
        }
    }
}
