// Stand-in for the IntelHexFormatReader package (not served by the registry): the memory a HEX file fills.
namespace IntelHexFormatReader.Model
{
    public class MemoryBlock
    {
        public MemoryBlock(int size)
        {
            Cells = new MemoryCell[size];
            for (var i = 0; i < size; i++)
            {
                Cells[i] = new MemoryCell(i);
            }
        }

        public MemoryCell[] Cells { get; }
    }
}
