/*
 * Progress callback receiving the current log number and the total count.
 */
namespace Valtabex.Core.EventHandlers
{
    public delegate void LogStatusEventHandler(int currentLog, int totalLogs);
}
