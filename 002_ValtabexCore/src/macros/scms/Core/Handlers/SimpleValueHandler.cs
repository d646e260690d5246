/*
 * Provides a base for reading and writing one comparable value on a product module, where
 * subclasses supply the single read and write operations. Reads pass straight through to
 * AttemptToRead, while writes repeat a write-then-read-back cycle until the value read equals the
 * one written.
 */
using System;
using Valtabex.Core.Exceptions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.Exceptions.ThirdGen;

namespace Valtabex.Core.Handlers
{
    public abstract class SimpleValueHandler<T> : IReadWriteHandler<T> where T : IComparable
    {
        private const int NumberOfAttempts = 3;

        public T Read(IProductCommunicationHandler communicationHandler, Enums.ModuleType moduleType)
        {
            return AttemptToRead(communicationHandler, moduleType);
        }

        public void Write(IProductCommunicationHandler communicationHandler, Enums.ModuleType moduleType, T value)
        {
            // Up to three cycles run; a read-back that differs under CompareTo starts another
            // write. After the third mismatch ValueWriteException is thrown.
            for (int attempt = 0; attempt < NumberOfAttempts; attempt++)
            {
                AttemptToWrite(communicationHandler, moduleType, value);
                T result = AttemptToRead(communicationHandler, moduleType);

                if (result.CompareTo(value) == 0)
                {
                    return;
                }
            }

            throw new ValueWriteException();
        }

        public abstract T AttemptToRead(
            IProductCommunicationHandler communicationHandler,
            Enums.ModuleType moduleType);

        public abstract void AttemptToWrite(
            IProductCommunicationHandler communicationHandler,
            Enums.ModuleType moduleType,
            T value);
    }
}
