/*
 * Checks a settings file against a serial number. A file whose serial is "0000" matches every
 * serial.
 */
namespace Valtabex.SettingsManager.FileModel
{
    public static class SettingsFileModelExtensions
    {
        public static bool SerialNumberMatches(this SettingsFileModel file, string serialNumber)
        {
            if (file.SerialNumber != "0000")
                return file.SerialNumber == serialNumber;
            return true;
        }
    }
}
