/*
 * Module flag carrying the ThirdGenModuleMode of a third-generation module, set once at
 * construction and exposed read-only.
 */
using Valtabex.Core.Model;
using Valtabex.Core.Enums;

namespace Valtabex.Core.ModuleFlags.ThirdGen
{
    public class ModeFlag : ModuleFlag
    {
        public ThirdGenModuleMode Mode { get; }
        public ModeFlag(ThirdGenModuleMode mode) : base("Indicates the mode of a third generation hardware module (firmware, bootloader, bootloader transparent).")
        {
            Mode = mode;
        }
    }
}
