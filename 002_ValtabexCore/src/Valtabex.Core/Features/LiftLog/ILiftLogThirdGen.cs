/*
 * Declares the ThirdGen lift log feature, which can only clear all entries or fetch all of them.
 * Both the progress handler and the cancellation token are optional.
 */
using System.Collections.Generic;
using System.Threading;

using Valtabex.Core.EventHandlers;
using Valtabex.Core.ModuleHandler.ThirdGen.Clm;

namespace Valtabex.Core.Features.LiftLog
{
    public interface ILiftLogThirdGen : IFeature
    {
        void ClearAllCLMLogs();
        IReadOnlyList<ClmLogEntryThirdGen> GetAllCLMLogs(LogStatusEventHandler eventHandler = null,
                                                 CancellationToken token = default);
    }
}
