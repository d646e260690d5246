/*
 * Takes each motorsafety module that has no errors, reads its system id, and adds a system-id
 * error when it differs from Context.ExpectedSystemId, which CheckConfiguration set. Modules
 * already carrying errors are skipped. The state lists no possible next states and returns null.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.Modules.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckSystemIdValues : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
        };

        protected override Type RunAndGetTypeOfNext()
        {
            SystemId expectedSystemId = (SystemId)Context.ExpectedSystemId;

            foreach (var motorsafetyModule in Context.Product.GetAllModules<Motorsafety>())
            {
                if (!motorsafetyModule.HasAnyErrors())
                {
                    try
                    {
                        SystemId systemId = motorsafetyModule.ReadSystemId();
                        if (systemId != expectedSystemId)
                        {
                            motorsafetyModule.AddError(new ThirdGenSystemIdError(expectedSystemId, systemId));
                        }
                    }
                    catch (Exception)
                    {
                        motorsafetyModule.AddError(new ThirdGenSystemIdError(expectedSystemId, SystemId.None));
                    }
                }
            }

            return null;
        }
    }
}
