/*
 * Module error reporting that a module was found although the configuration says it should be
 * absent.
 */
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleErrors
{
    public class ModuleShouldNotBePresentError : ModuleError
    {
        public ModuleShouldNotBePresentError() : base("The module should not be present as indicated by the configuration, but was found.")
        { }
    }
}
