/*
 * Maps each settings file type to its folder name: Default to By_part_number, Repair to Repair,
 * HoistUpgrade to Hoist_upgrade. Any other value yields an empty string.
 */
namespace Valtabex.SettingsManager.Enums
{
    public static class SettingsFileTypeHelper
    {
        public static string GetDirectoryName(this SettingsFileType type)
        {
            switch (type)
            {
                case SettingsFileType.Default:
                    return "By_part_number";
                case SettingsFileType.Repair:
                    return "Repair";
                case SettingsFileType.HoistUpgrade:
                    return "Hoist_upgrade";
                default:
                    return string.Empty;
            }
        }
    }
}
