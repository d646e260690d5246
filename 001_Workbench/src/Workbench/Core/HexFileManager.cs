/*
 * Reads Intel HEX firmware images and finds the version number embedded in them. ReadHexFile turns
 * a file into an address-to-byte map. ExtractFirmwareVersion searches those bytes for an ASCII
 * marker and parses the four characters after it. GetCompatibleModules then maps the version's
 * leading digit to the module types that can take that firmware.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Extensions.Versions;
using IntelHexFormatReader;
using Serilog;
using Workbench.Properties;

namespace Workbench.Core
{
    public static class HexFileManager
    {
        /// <summary>
        /// Keyed by SoftwareType, but lookups compare the key's integer value with a version's
        /// leading digit, so these enum values must match the leading digits used in version
        /// numbers.
        /// </summary>
        private static Dictionary<SoftwareType, List<ModuleType>> _firmwareModuleNumbers = new Dictionary<SoftwareType, List<ModuleType>>()
        {
            { SoftwareType.Auxiliary, new List<ModuleType>() { ModuleType.LeaderAuxModule, ModuleType.FollowerAuxModule, } },
            { SoftwareType.MotorSafety, new List<ModuleType>() { ModuleType.LeaderMotorsafety1, ModuleType.LeaderMotorsafety2, ModuleType.FollowerMotorsafety1, ModuleType.FollowerMotorsafety2, } },
            { SoftwareType.Communication, new List<ModuleType>() { ModuleType.LeaderCommModule, ModuleType.FollowerCommModule, } },
            { SoftwareType.HandControl, new List<ModuleType>() { ModuleType.HandControlV1, } },
            { SoftwareType.FloorLifterMotorsafety, new List<ModuleType>() { ModuleType.FloorLifterMotorsafety, } },
            { SoftwareType.FloorLifterAuxiliary, new List<ModuleType>() { ModuleType.FloorLifterAuxModule, } }
        };

        /// <summary>
        /// Leading digits of firmware version numbers.
        /// </summary>
        private enum FirmwareModuleNumber
        {
            AuxFirmware = 1,
            LegacyCommunicationFirmware = 2,
            HandcontrolFirmware = 3,
            MotorsafetyFirmware = 5,
            CommunicationFirmware = 6,
            MotorsafetyGL5Firmware = 7,
            AuxGL5Firmware = 8
        }

        private static string _identifierString = "VALTABEXSOFTWAREVERSION:";

        public static string FirmwareDirectory => Settings.Default.DataDirectory + @"\Firmware";

        /// <summary>
        /// The parser gets a 1048576-byte (1 MiB) memory space, so the data must lie below that
        /// address.
        /// </summary>
        public static Dictionary<int, byte> ReadHexFile(string  file)
        {
            var hexReader = new HexFileReader(file, 1048576);
            var memoryBlocks = hexReader.Parse();

            Dictionary<int, byte> hexFileData = new Dictionary<int, byte>();
            foreach (var memoryCell in memoryBlocks.Cells)
            {
                // Only cells the file actually wrote are kept, so unwritten gaps do not appear in
                // the result.
                if (memoryCell.Modified)
                {
                    hexFileData.Add(memoryCell.Address, memoryCell.Value);
                }
            }

            return hexFileData;
        }

        public static List<ModuleType> GetCompatibleModules(int fwVersion)
        {
            List<ModuleType> moduleTypes = new List<ModuleType>();
            int moduleNumber = fwVersion;
            // Reduces the version to its leading decimal digit. For example, 5123 becomes 512,
            // then 51, then 5. Zero and negative values skip the loop and stay unchanged.
            while (moduleNumber >= 10)
            {
                moduleNumber /= 10;
            }
            // A leading 3 is split further: hand-control V2 versions return HandControlV2 instead
            // of the table entry.
            if (moduleNumber == (int)FirmwareModuleNumber.HandcontrolFirmware && fwVersion.IsHandControlV2FirmwareVersion())
            {
                return new List<ModuleType>() { ModuleType.HandControlV2, };
            }
            // If no key matches, the default pair is returned and its Value is null.
            return _firmwareModuleNumbers.FirstOrDefault(x => (int)x.Key == moduleNumber).Value;
        }

        private static IEnumerable<int> PatternAt(byte[] source, byte[] pattern)
        {
            // Lazily yields every start index where the pattern matches, comparing a slice at each
            // position.
            for (int i = 0; i < source.Length; i++)
            {
                if (source.Skip(i).Take(pattern.Length).SequenceEqual(pattern))
                    yield return i;
            }
        }

        private static byte[] TrimHexFileBytes(byte[] rawBytes)
        {
            // Scans from the end for the last byte that is not 0xFF, so trailing 0xFF padding is
            // dropped. For example, {0x01, 0xFF, 0xFF} becomes {0x01}; an all-0xFF input becomes
            // empty.
            for (var i = rawBytes.Length - 1; i >= 0; i--)
            {
                if (rawBytes[i] != 0xFF)
                {
                    var trimmedBytes = new byte[i + 1];
                    System.Array.Copy(rawBytes, trimmedBytes, (i + 1));
                    return trimmedBytes;
                }
            }

            return new byte[0];
        }

        public static int ExtractFirmwareVersion(string hexFilePath)
        {
            // A file of another kind holds no version: 0, which no module takes (GetCompatibleModules).
            return short.TryParse(ExtractFirmwareVersion(ReadHexFile(hexFilePath).Values.ToArray()), out var version) ? version : 0;
        }

        public static string ExtractFirmwareVersion(this byte[] hexFile)
        {
            //Hex file indicies, we are looking for 'VALTABEXSOFTWAREVERSION' followed by 'XXXX'
            //00xxxxxx:10 VALTABEXSOFTWAREVERSION: 0001
            //000000üü:10 ÿÿÿÿÿÿÿÿÿÿÿÿÿÿÿÿÿÿ

            var identifierBytes = Encoding.ASCII.GetBytes(_identifierString);
            // The version is always exactly four ASCII characters.
            var firmwareVersionLength = 4;
            var patternlocations = PatternAt(hexFile, identifierBytes);

            var firmwareVersionBytes = new byte[firmwareVersionLength];
            for (var i = 0; i < firmwareVersionLength; i++)
            {
                // Reads from the first match only. For example, "VALTABEXSOFTWAREVERSION:0001"
                // yields "0001", which the string overload parses to 1.
                firmwareVersionBytes[i] = hexFile[patternlocations.FirstOrDefault() + identifierBytes.Length + i];
            }

            return Encoding.ASCII.GetString(firmwareVersionBytes);
        }
    }
}
