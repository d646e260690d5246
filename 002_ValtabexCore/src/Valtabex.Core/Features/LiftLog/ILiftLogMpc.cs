/*
 * Declares access to MPC lift log entries: clear them all, fetch them all, or fetch one by id, the
 * first or the latest. In the fetch-all call, the progress handler may be left as null.
 */
using System.Collections.Generic;
using System.Threading;

using Valtabex.Core.EventHandlers;
using Valtabex.Core.ModuleHandler.Mpc.Clm;

namespace Valtabex.Core.Features.LiftLog
{
    public interface ILiftLogMpc : IFeature
    {
        void ClearAllCLMLogs();
        IReadOnlyList<CLMLiftLogEntryMpc> GetAllCLMLogs(LogStatusEventHandler eventHandler = null,
                                                        CancellationToken token = default);
        CLMLiftLogEntryMpc GetLiftLog(uint logId);
        CLMLiftLogEntryMpc GetLatestLiftLog();
        CLMLiftLogEntryMpc GetFirstLiftLog();
    }
}
