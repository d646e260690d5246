/*
 * Flags selecting which log block to request next, with Description text.
 */
namespace Valtabex.Message.Enums
{
    using System.ComponentModel;

    public enum GetLogFlag
    {
        [Description("Flag to send first log block.")]
        GetFirstBlock,

        [Description("Flag to send next log block.")]
        GetNextBlock,

        [Description("Flag to go to the beginning of log.")]
        ResetToStart,

        [Description("Flag to retransmit last log block.")]
        RetransmitBlock,

        /// <summary>
        /// Set explicitly to 0xAA (170), apart from the implicit 0 to 3 of the other members.
        /// </summary>
        [Description("Flag to set log offset to current log count.")]
        SetOffset = 0xAA,
    }
}
