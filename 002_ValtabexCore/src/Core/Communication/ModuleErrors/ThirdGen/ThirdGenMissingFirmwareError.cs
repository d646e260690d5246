/*
 * Module error with a fixed message saying the module's firmware is missing or corrupted.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleErrors.ThirdGen
{
    public class ThirdGenMissingFirmwareError : ModuleError
    {
        public ThirdGenMissingFirmwareError() : base("The firmware of the module is missing or corrupted.")
        { }
    }
}
