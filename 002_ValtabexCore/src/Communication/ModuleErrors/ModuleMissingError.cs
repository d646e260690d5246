/*
 * Module error reporting that a configured module was expected but not found.
 */
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleErrors
{
    public class ModuleMissingError : ModuleError
    {
        public ModuleMissingError() : base("The module should be present as indicated by the configuration, but was not found.")
        { }
    }
}
