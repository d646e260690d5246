// Stand-in for the IntelHexFormatReader package (not served by the registry): one byte of memory.
namespace IntelHexFormatReader.Model
{
    public class MemoryCell
    {
        public MemoryCell(int address)
        {
            Address = address;
            Value = 0xFF;
        }

        public int Address { get; }

        public byte Value { get; set; }

        /// <summary>True when the HEX file wrote this cell.</summary>
        public bool Modified { get; set; }
    }
}
