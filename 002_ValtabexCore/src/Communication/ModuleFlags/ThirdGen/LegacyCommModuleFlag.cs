/*
 * Module flag with a fixed description, marking a comm module that lacks newer firmware features.
 */
using Valtabex.Core.Model;

namespace Valtabex.Core.ModuleFlags.ThirdGen
{
    public class LegacyCommModuleFlag : ModuleFlag
    {
        public LegacyCommModuleFlag() : base("Legacy Comm Module - does not support new comm firmware or newer features.")
        { }
    }
}
