/*
 * Module error taking a caller-supplied message and handing it to the ModuleError base.
 */
using Valtabex.Core.Model;
using System;

namespace Valtabex.Core.ModuleErrors.MpcPlatform
{
    public class MpcHoistProtocolTooOld : ModuleError
    {
        public MpcHoistProtocolTooOld(String error) : base(error)
        { }
    }
}
