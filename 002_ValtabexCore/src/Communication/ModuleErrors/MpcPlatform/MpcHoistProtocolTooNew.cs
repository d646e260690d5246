/*
 * Module error whose message comes from the caller and goes straight to the base.
 */
using Valtabex.Core.Model;
using System;

namespace Valtabex.Core.ModuleErrors.MpcPlatform
{
    public class MpcHoistProtocolTooNew : ModuleError
    {
        public MpcHoistProtocolTooNew(String error) : base(error)
        { }
    }
}
