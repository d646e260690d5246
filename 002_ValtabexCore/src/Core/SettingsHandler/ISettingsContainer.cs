/*
 * Tracks Setting entries by int index and marks them to be read, written or reset, one at a time
 * or all at once. It reports whether any remain to read or write and how many need updating.
 */
namespace Valtabex.Core.SettingsHandler
{
    public interface ISettingsContainer
    {
        void SetToBeRead(int index);
        void SetToBeRead(Setting index);

        void SetToBeWritten(int index, int value);
        void SetToBeWritten(Setting indexAndValue);

        void SetToBeReset(int index);
        void SetToBeReset(Setting index);

        void SetAllToBeRead();
        void SetAllToBeReset();

        Setting GetSetting(int index);
        Setting[] GetAll();

        bool AnyToRead();
        bool AnyToWrite();

        int GetNumberOfSettingsToUpdate();
    }
}
