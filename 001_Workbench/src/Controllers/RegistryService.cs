/*
 * Stores and reads two string values, Access and License, under one per-user registry key. Each
 * call opens the key afresh, creating it if absent, and closes it before returning, so no handle
 * is held between calls.
 */
using Microsoft.Win32;

namespace Workbench.Controllers
{
    public class RegistryService : IRegistryService
    {
        private static readonly string APPLICATIONREGKEY = @"SOFTWARE\Valtabex\Service Information Console";
        public string ReadAccessData()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(APPLICATIONREGKEY);
            // A missing value, or one stored with a non-string type, comes back as null through
            // the as-cast.
            object value = key?.GetValue("Access");
            key.Close();
            return value as string;
        }

        public void WriteAccessData(string value)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(APPLICATIONREGKEY);
            // SetValue with a string stores it as a text value, replacing any earlier one.
            key.SetValue("Access", value);
            key.Flush();
            key.Close();
        }

        public string ReadLicenseData()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(APPLICATIONREGKEY);
            object value = key?.GetValue("License");
            key.Close();
            return value as string;
        }

        public void WriteLicenseData(string value)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(APPLICATIONREGKEY);
            key.SetValue("License", value);
            key.Close();
        }
    }

    public interface IRegistryService
    {
        string ReadAccessData();
        void WriteAccessData(string value);
        string ReadLicenseData();
        void WriteLicenseData(string value);
    }
}
