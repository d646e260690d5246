/*
 * Classifies a firmware version number by thresholds and by its thousands digit. Each ushort
 * overload widens to int and forwards, so both types give the same answers. GetSoftwareType casts
 * the thousands digit to ThirdGenSoftwareType, and the two floor-lifter checks compare that
 * result.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions.Versions
{
    public static class FirmwareVersionExtensions
    {
        public static bool IsBootloader(this ushort version)
        {
            return ((int)version).IsBootloader();
        }

        public static bool IsBootloader(this int version)
        {
            return version >= 10000;
        }

        public static bool IsHandControlV2FirmwareVersion(this ushort version)
        {
            return ((int)version).IsHandControlV2FirmwareVersion();
        }

        public static bool IsHandControlV2FirmwareVersion(this int version)
        {
            return version >= 3300;
        }

        public static bool IsHandControlV2BootloaderVersion(this ushort version)
        {
            return ((int)version).IsHandControlV2BootloaderVersion();
        }

        public static bool IsHandControlV2BootloaderVersion(this int version)
        {
            // Any version that passes this check also passes IsBootloader, since 13400 is above
            // 10000.
            return version >= 13400;
        }

        public static ThirdGenSoftwareType GetSoftwareType(this ushort version)
        {
            return ((int)version).GetSoftwareType();
        }

        public static ThirdGenSoftwareType GetSoftwareType(this int version)
        {
            // Only the thousands digit counts: 13400 gives 13 % 10 = 3, and 3300 gives 3. So a
            // version and that version plus 10000 map to the same type.
            return (ThirdGenSoftwareType)((version / 1000) % 10);
        }

        public static bool IsFloorLifterAuxiliaryVersion(this ushort version)
        {
            return ((int)version).IsFloorLifterAuxiliaryVersion();
        }

        public static bool IsFloorLifterAuxiliaryVersion(this int version)
        {
            return version.GetSoftwareType() == ThirdGenSoftwareType.FloorLifterAuxiliary;
        }

        public static bool IsFloorLifterMotorsafetyVersion(this ushort version)
        {
            return ((int)version).IsFloorLifterMotorsafetyVersion();
        }

        public static bool IsFloorLifterMotorsafetyVersion(this int version)
        {
            return version.GetSoftwareType() == ThirdGenSoftwareType.FloorLifterMotorsafety;
        }
    }
}
