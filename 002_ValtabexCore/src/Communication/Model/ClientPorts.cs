namespace Valtabex.Core.Model
{
    /// <summary>
    /// Indicates the base port for a given client followed by a list of ports that range from the base port to the base port + range.
    /// </summary>
    public class ClientPorts
    {
        public ushort? BasePort ;
        public ushort? Range;

        public ClientPorts(ushort? basePort, ushort? range)
        {
            BasePort = basePort;
            Range = range;
        }
    }
}
