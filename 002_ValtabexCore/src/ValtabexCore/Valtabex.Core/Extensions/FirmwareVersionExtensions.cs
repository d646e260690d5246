/*
 * Classifies firmware version numbers using plain thresholds and the thousands digit, which is
 * cast to SoftwareType. Each ushort overload widens the value to int and forwards it, so the int
 * overloads hold all the logic. The floor lifter checks are built on GetSoftwareType.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions
{
    public static class FirmwareVersionExtensions
    {
        public static bool IsBootloader(this ushort version)
        {
            return IsBootloader((int) version);
        }

        public static bool IsBootloader(this int version)
        {
            // Any value of 10000 or more counts as a bootloader, so a version that passes the
            // 13400 hand control V2 bootloader check also passes this one.
            return version >= 10000;
        }

        public static bool IsHandControlV2FirmwareVersion(this ushort version)
        {
            return IsHandControlV2FirmwareVersion((int) version);
        }

        public static bool IsHandControlV2FirmwareVersion(this int version)
        {
            // This is a threshold only, so a bootloader value such as 13400 also passes it.
            return version >= 3300;
        }

        public static bool IsHandControlV2BootloaderVersion(this ushort version)
        {
            return IsHandControlV2BootloaderVersion((int) version);
        }

        public static bool IsHandControlV2BootloaderVersion(this int version)
        {
            return version >= 13400;
        }

        public static SoftwareType GetSoftwareType(this ushort version)
        {
            return GetSoftwareType((int)version);
        }

        public static SoftwareType GetSoftwareType(this int version)
        {
            // Takes the thousands digit: 13400 / 1000 = 13 and 13 % 10 = 3, so bootloader and
            // application versions with the same thousands digit map to the same SoftwareType.
            return (SoftwareType)((version / 1000) % 10);
        }

        public static bool IsFloorLifterAuxiliaryVersion(this ushort version)
        {
            return IsFloorLifterAuxiliaryVersion((int)version);
        }

        public static bool IsFloorLifterAuxiliaryVersion(this int version)
        {
            return version.GetSoftwareType() == SoftwareType.FloorLifterAuxiliary;
        }

        public static bool IsFloorLifterMotorsafetyVersion(this ushort version)
        {
            return IsFloorLifterMotorsafetyVersion((int) version);
        }

        public static bool IsFloorLifterMotorsafetyVersion(this int version)
        {
            return version.GetSoftwareType() == SoftwareType.FloorLifterMotorsafety;
        }
    }
}
