/*
 * Module error reporting that the module runs an unexpected firmware type. It keeps both the
 * expected and the found ThirdGenSoftwareType so they can be compared or shown.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleErrors.ThirdGen
{
    public class ThirdGenWrongFirmwareError : ModuleError
    {
        public ThirdGenSoftwareType ExpectedType { get; }
        public ThirdGenSoftwareType FoundType { get; }

        public ThirdGenWrongFirmwareError(ThirdGenSoftwareType expectedType, ThirdGenSoftwareType foundType) : base("Module is not running the expected type of firmware.")
        {
            ExpectedType = expectedType;
            FoundType = foundType;
        }
    }
}
