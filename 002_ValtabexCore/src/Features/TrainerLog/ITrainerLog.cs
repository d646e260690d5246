/*
 * Declares access to stored trainer log entries. Callers can fetch them all with a progress
 * handler and optional cancellation, or fetch one by id, the first or the latest, or clear them
 * all.
 */
using System.Collections.Generic;
using System.Threading;

using Valtabex.Core.EventHandlers;
using Valtabex.Core.ModuleHandler.Mpc.Trainer;

namespace Valtabex.Core.Features.TrainerLog
{
     
    public interface ITrainerLog : IFeature
    {
        IReadOnlyList<TrainerLogEntry> GetAllTrainerLogs(LogStatusEventHandler eventHandler, CancellationToken token = default);
        void ClearAllTrainerLogs();
        TrainerLogEntry GetTrainerLog(uint logId);
        TrainerLogEntry GetLatestTrainerLog();
        TrainerLogEntry GetFirstTrainerLog();
    }
}
