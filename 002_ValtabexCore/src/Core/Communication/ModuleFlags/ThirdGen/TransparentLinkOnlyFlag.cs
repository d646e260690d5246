/*
 * Module flag marking a module that can be reached only through a transparent channel.
 */
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleFlags.ThirdGen
{
    public class TransparentLinkOnlyFlag : ModuleFlag
    {
        public TransparentLinkOnlyFlag() : base("Module can only be reached by through a transparent channel.")
        { }
    }
}
