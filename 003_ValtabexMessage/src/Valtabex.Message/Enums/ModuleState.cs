using System;

namespace Valtabex.Message.Enums
{
    public enum ModuleState : Int32
    {
        /// <summary>
        /// Normal firmware mode
        /// </summary>
        Firmware = 1,

        /// <summary>
        /// Error state, reached with SystemAction.Assert (which has the same number)
        /// </summary>
        Error = 2,

        /// <summary>
        /// Bootloader mode
        /// </summary>
        Bootloader = 3,

        /// <summary>
        /// Bootloader transparent mode for EMP BST tool
        /// </summary>
        BootloaderTransparent = 4,

        /// <summary>
        /// Firmware, sending legacy (deprecated) messages for MPC compatibility
        /// </summary>
        Legacy = 5,
    }
}
