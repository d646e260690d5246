/*
 * Module error with a fixed message saying the module's bootloader is missing or corrupted.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleErrors.ThirdGen
{
    public class ThirdGenBootloaderError : ModuleError
    {
        public ThirdGenBootloaderError() : base("The bootloader of the module is missing or corrupted.")
        { }
    }
}
