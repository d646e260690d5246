/*
 * Module error with a caller-supplied message, passed directly to the ModuleError base
 * constructor.
 */
using Valtabex.Core.Model;
using System;

namespace Valtabex.Core.ModuleErrors.MpcPlatform
{
    public class MpcInvalidHardwareConfiguration : ModuleError
    {
        public MpcInvalidHardwareConfiguration(String error) : base(error)
        { }
    }
}
