/*
 * Tracks which counters are pending read, write or reset, addressed by int index or Counter. It
 * reports whether reads or writes remain and how many counters still need updating.
 */
namespace Valtabex.Core.CountersHandler
{
    public interface ICountersContainer
    {
        void SetToBeRead(int index);
        void SetToBeRead(Counter index);

        void SetToBeWritten(int index, int value);
        void SetToBeWritten(Counter indexAndValue);
        
        void SetToBeReset(int index);
        void SetToBeReset(Counter index);

        void SetAllToBeRead();
        void SetAllToBeReset();

        Counter GetCounter(int index);
        Counter[] GetAll();

        bool AnyToRead();
        bool AnyToWrite();

        int GetNumberOfCountersToUpdate();
    }
}
