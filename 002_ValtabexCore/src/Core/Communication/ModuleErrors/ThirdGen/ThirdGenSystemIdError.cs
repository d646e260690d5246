/*
 * Module error for a system id mismatch. It keeps the expected value, based on product
 * configuration, and the value found on the module, so both can be reported.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleErrors.ThirdGen
{
    public class ThirdGenSystemIdError : ModuleError
    {
        public SystemId ExpectedSystemId { get; }
        public SystemId ActualSystemId { get; }

        public ThirdGenSystemIdError(SystemId expectedValue, SystemId actualValue) : base("System Id value on the module does not match the one based on the product configuration.")
        {
            ExpectedSystemId = expectedValue;
            ActualSystemId = actualValue;
        }
    }
}
