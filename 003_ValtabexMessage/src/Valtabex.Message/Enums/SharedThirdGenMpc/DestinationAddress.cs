namespace Valtabex.Message.Enums
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// description:Enumeration defining the distinct hardware modules
    /// </summary>
    [GeneratedCodeAttribute("C-header", "1.0.0.0")]
    public enum DestinationAddress : byte
    {
        Broadcast = 0x00,
        Service_PC = 0x01,

        Master_MS1 = 0x10,
        Master_MS2 = 0x12,
        Master_Comm_Module = 0x51,
        Master_AUX = 0x20,

        Slave_MS1 = 0x11,
        Slave_MS2 = 0x13,
        Slave_Comm_Module = 0x52,
        Slave_AUX = 0x21,

        Basic_Hand_Control = 0x80,
        Mpc_Leader = 0x81,
        Debug_Module = 0x82,
        Mpc_Follower = 0x83,
        SimpleController = 0x84
    };
}
