// Stand-in for the IntelHexFormatReader package (not served by the registry): reads Intel HEX records
// (data, end of file, extended segment and extended linear address) into a MemoryBlock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using IntelHexFormatReader.Model;

namespace IntelHexFormatReader
{
    /// <summary>
    /// Parses the trimmed, non-blank lines, checking each record's length and checksum, and places
    /// data bytes at base plus offset, where the base comes from the latest extended segment (value
    /// × 16) or linear (value × 65536) record; parsing stops at the end-of-file record, and the
    /// block is sized by memorySize or else by the highest address plus one.
    /// </summary>
    public class HexFileReader
    {
        private readonly List<string> lines;
        private readonly int? memorySize;

        public HexFileReader(string fileName)
            : this(File.ReadAllLines(fileName))
        {
        }

        public HexFileReader(string fileName, int memorySize)
            : this(File.ReadAllLines(fileName))
        {
            this.memorySize = memorySize;
        }

        public HexFileReader(IEnumerable<string> hexFileContents)
        {
            lines = hexFileContents.Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
        }

        public MemoryBlock Parse()
        {
            var data = new List<KeyValuePair<int, byte>>();
            var baseAddress = 0;
            foreach (var line in lines)
            {
                var record = ReadRecord(line);
                var type = record[3];
                var payload = record.Skip(4).Take(record[0]).ToArray();
                if (type == 0x00)
                {
                    var offset = (record[1] << 8) | record[2];
                    data.AddRange(payload.Select((b, i) => new KeyValuePair<int, byte>(baseAddress + offset + i, b)));
                }
                else if (type == 0x01)
                {
                    break;
                }
                else if (type == 0x02)
                {
                    baseAddress = ((payload[0] << 8) | payload[1]) << 4;
                }
                else if (type == 0x04)
                {
                    baseAddress = ((payload[0] << 8) | payload[1]) << 16;
                }
            }

            var size = memorySize ?? (data.Count == 0 ? 0 : data.Max(d => d.Key) + 1);
            var block = new MemoryBlock(size);
            foreach (var cell in data)
            {
                if (cell.Key >= size)
                {
                    throw new IOException($"Address 0x{cell.Key:X} lies outside the memory of {size} bytes");
                }

                block.Cells[cell.Key].Value = cell.Value;
                block.Cells[cell.Key].Modified = true;
            }

            return block;
        }

        private static byte[] ReadRecord(string line)
        {
            if (line[0] != ':' || line.Length < 11 || line.Length % 2 == 0)
            {
                throw new IOException("Not an Intel HEX record: " + line);
            }

            var bytes = Enumerable.Range(0, (line.Length - 1) / 2)
                .Select(i => byte.Parse(line.Substring(1 + 2 * i, 2), NumberStyles.HexNumber))
                .ToArray();
            if (bytes.Length != bytes[0] + 5 || bytes.Aggregate(0, (sum, b) => sum + b) % 256 != 0)
            {
                throw new IOException("Bad length or checksum in Intel HEX record: " + line);
            }

            return bytes;
        }
    }
}
