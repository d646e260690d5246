/*
 * Reads Intel HEX files into address-to-byte maps and pulls firmware version data out of byte
 * arrays. ReadHexFile parses a file or its lines and keeps only the cells the hex records wrote.
 * ExtractFirmwareVersionMpc picks a platform-specific offset, or a fixed four-byte layout for
 * WiFi, and builds a FirmwareVersion from it. The string-based ExtractFirmwareVersion instead
 * finds an ASCII marker and reads the four characters after it.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using IntelHexFormatReader;
using IntelHexFormatReader.Model;

namespace Valtabex.Core.Utils
{
    public static class HexFileManager
    {
        /// <summary>
        /// Lazily yields every index where pattern starts in source. Each index re-skips from the
        /// start of the array. Near the end, fewer than pattern.Length bytes remain, so
        /// SequenceEqual fails there. Callers that use First stop at the first match.
        /// </summary>
        private static IEnumerable<int> PatternAt(byte[] source, byte[] pattern)
        {
            for (var i = 0; i < source.Length; i++)
            {
                if (source.Skip(i).Take(pattern.Length).SequenceEqual(pattern))
                {
                    yield return i;
                }
            }
        }

        private static byte[] TrimHexFileBytes(byte[] rawBytes)
        {
            for (var i = (rawBytes.Length - 1); i >= 0; i--)
            {
                if (rawBytes[i] != 0xFF)
                {
                    var retval = new byte[i+1];
                    System.Array.Copy(rawBytes, retval, i+1);
                    return retval;
                }
            }
            return new byte[0];
        }
        /// <summary>
        /// Parse hex file contents and return a dictionary of (address, value) pairs with all non-default entries. 
        /// </summary>
        public static Dictionary<int, byte> ReadHexFile(string file)
        {
            var reader = new HexFileReader(file);
            return ReadHexFile(reader);
        }

        /// <summary>
        /// Parse hex file contents and return a dictionary of (address, value) pairs with all non-default entries. 
        /// </summary>
        public static Dictionary<int, byte> ReadHexFile(IEnumerable<string> hexFileContents)
        {
            var reader = new HexFileReader(hexFileContents);
            return ReadHexFile(reader);
        }

        /// <summary>
        /// Only cells flagged Modified are kept, so bytes the hex records never wrote are absent
        /// from the result rather than stored as a default value.
        /// </summary>
        private static Dictionary<int, byte> ReadHexFile(HexFileReader reader)
        {
            MemoryBlock firmwareFile = reader.Parse();
            var bootloaderBytes = new Dictionary<int, byte>();

            foreach (MemoryCell cell in firmwareFile.Cells)
            {
                if (cell.Modified)
                {
                    bootloaderBytes.Add(cell.Address, cell.Value);
                }
            }
            return bootloaderBytes;
        }
        
        /// <summary>
        /// Offsets are indexes into hexFile, not hex addresses. If the array is too short, Take
        /// returns fewer than eight bytes. An unlisted platform throws.
        /// </summary>
        public static FirmwareVersion ExtractFirmwareVersionMpc(byte[] hexFile, FirmwarePlatform firmwarePlatform)
        {
            switch (firmwarePlatform)
            {
                case FirmwarePlatform.HoistMd:
                    return GetFirmwareVersion(hexFile, 0x67F4);
                case FirmwarePlatform.HoistMpc:
                    return GetFirmwareVersion(hexFile, 0x9A7F4);
                case FirmwarePlatform.HoistWiFi:
                {
                    // Four bytes at index 0xC are passed in reverse order with a zero in the
                    // fourth slot. For example, bytes [a, b, c, d] become FirmwareVersion(d, c, b,
                    // 0, a).
                    var espBytes = hexFile.Skip(0xC).Take(0x4).ToArray();
                    return new FirmwareVersion(espBytes[3], espBytes[2], espBytes[1], 0, espBytes[0]);
                }
                case FirmwarePlatform.HoistSc:
                    return GetFirmwareVersion(hexFile,0xFFF4);
                default:
                    throw new System.Exception("Not handled firmware platform!");
            }
        }

        public static FirmwareVersion GetFirmwareVersion(byte[] hexFile, int startAddress)
        {      
            return new FirmwareVersion(new DataArrayConsumer(hexFile.Skip(startAddress).Take(0x8).ToArray(), 0));
        }

        /// <summary>
        /// Reads the written cell values in the dictionary's enumeration order, then parses the
        /// marker's four ASCII characters as a short. If the marker is absent, the empty string
        /// reaches short.Parse and it throws.
        /// </summary>
        public static int ExtractFirmwareVersion (string hexFilePath)
        {
            var version = HexFileManager.ReadHexFile(hexFilePath);
            return short.Parse(ExtractFirmwareVersion(version.Values.ToArray()));
        }
        
        /// <summary>
        /// Finds the first occurrence of the ASCII marker, or returns the empty string if there is
        /// none. It then decodes the four bytes right after the marker. Those bytes must exist in
        /// the array, or the indexing throws.
        /// </summary>
        public static string ExtractFirmwareVersion(this byte[] hexFile)
        {
            var identifier = System.Text.Encoding.ASCII.GetBytes(_identifierString);
            var numBytesVersion = 4;

            int versionIndex = PatternAt(hexFile, identifier).DefaultIfEmpty(-1).First();
            if (versionIndex == -1)
                return "";

            byte[] versionBytes = new byte[numBytesVersion];
            for (int i = 0; i < numBytesVersion; i++)
                versionBytes[i] = hexFile[versionIndex + identifier.Length + i];
            return System.Text.Encoding.ASCII.GetString(versionBytes);
        }

        private static string _identifierString = "VALTABEXSOFTWAREVERSION:";
    }
}
