/*
 * Extension helpers that map each ResourceType to its directory name and file name under the data
 * directory, and map a file model's runtime type back to its ResourceType. Values without a case
 * fall back to an empty string or to UnknownResource.
 */
using Valtabex.SettingsManager.FileModel;
using Workbench.Model;

namespace Workbench.Core.Communication
{
    internal static class ResourceTypeHelper
    {
        private static readonly string indexFileName = "index.json";
        private static readonly string mpcDatFileName = "mpc.dat";
        private static readonly string errorDescriptionsFileName = "ErrorDescriptions.json";

        /// <summary>
        /// Settings and MPC settings share the Parameters directory; UnknownResource and any other
        /// value give an empty string.
        /// </summary>
        internal static string GetDirectoryName(this ResourceType type)
        {
            switch (type)
            {
                case ResourceType.FirmwareResource:
                    return "Firmware";
                case ResourceType.SettingsResource:
                case ResourceType.MpcSettingsResource:
                    return "Parameters";
                case ResourceType.ErrorDescriptionsResource:
                    return "Texts";
            }

            return string.Empty;
        }

        /// <summary>
        /// Firmware and settings resources both use index.json; MPC settings are a single mpc.dat
        /// and error descriptions a single JSON file.
        /// </summary>
        internal static string GetFileName(this ResourceType type)
        {
            switch (type)
            {
                case ResourceType.FirmwareResource:
                case ResourceType.SettingsResource:
                    return indexFileName;
                case ResourceType.MpcSettingsResource:
                    return mpcDatFileName;
                case ResourceType.ErrorDescriptionsResource:
                    return errorDescriptionsFileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the runtime type of file decides the result; the receiver value is not read. Null
        /// or any other model type gives UnknownResource, since type patterns never match null.
        /// </summary>
        internal static ResourceType GetTypeOfFile(this ResourceType type, IFileModel file)
        {
            switch (file)
            {
                case FirmwareFileModel _:
                    return ResourceType.FirmwareResource;
                case SettingsFileModel _:
                    return ResourceType.SettingsResource;
                case HoistExt _:
                    return ResourceType.MpcSettingsResource;
                case ErrorDescriptionsFileModel _:
                    return ResourceType.ErrorDescriptionsResource;
            }

            return ResourceType.UnknownResource;
        }
    }
}
