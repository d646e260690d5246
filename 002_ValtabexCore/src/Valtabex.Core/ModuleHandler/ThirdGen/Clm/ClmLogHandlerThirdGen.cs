/*
 * Reads and clears the log of a third-gen Clm over a link, in blocks of up to ten entries. Each
 * read holds exclusive link access and attaches a handler to the link's received-message event. It
 * sends a GetLogMessage asynchronously and waits up to 10 s for the handler to signal a complete
 * block. It then detaches the handler and either returns the entries sorted by index or throws
 * NoResponseException. GetFirstBlockOfLogs takes the total count from a LogStartMessage.
 * GetNextBlockOfLogs pages with ToNextBuffer. ClearClmLogs checks a clear by reading the first
 * block again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions.ThirdGen;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.Link;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Clm
{
  /// <summary>
  /// Third gen Clm log handler.
  /// </summary>
  public class ClmLogHandlerThirdGen
  {
    /// <summary>
    /// Limit for one block wait. If the handler has not signalled within it, the read throws
    /// NoResponseException.
    /// </summary>
    private const int ReadTimeoutMs = 10000;

    /// <summary>
    /// A block completes after this many LogItemMessages, or earlier when the reported count or a
    /// LogEndMessage ends it.
    /// </summary>
    private const int LogsInBlock = 10;

    /// <summary>
    /// Get first block of logs from Clm.
    /// </summary>
    /// <param name="link">Link to be used.</param>
    /// <param name="address">Address to get logs from.</param>
    /// <param name="numberOfLogs">Number of logs in cls log output</param>
    /// <returns>Enumerator of Log block.</returns>
    public IOrderedEnumerable<ClmLogEntryThirdGen> GetFirstBlockOfLogs(ILink link, DestinationAddress address, out uint? numberOfLogs)
    {
      try
      {
        // Stays null until a LogStartMessage arrives, and the first block cannot complete without
        // it.
        uint? tmpNumberOfLogs;

        // Get start bytes to receive.
        link.AcquireExclusiveAcess();
        var logItemMessages = new List<LogItemMessage>();
        var response = new List<ClmLogEntryThirdGen>();

        // Sending request for log size
        var toSend = new GetLogMessage(address, (int)ThirdGenLogType.LogBuffer, 0);
        // The LogBuffer request is sent synchronously and its return value is discarded. The
        // handler is attached only afterwards.
        link.Send(toSend);

        // Sending request log block by block
        tmpNumberOfLogs = null;
        uint tmpIndex = 0;
        toSend = new GetLogMessage(address, (int)ThirdGenLogType.ToColdStartBuffer, 0);

        var waitHandler = new System.Threading.AutoResetEvent(false);
        // Fills the captured list and counters as messages arrive, and signals the wait handle
        // once the block is complete.
        MessageReceivedEventHandler messageReceivedEventHandler = delegate (object source, Message.Hoist.Message receivedMessage)
        {
          System.Diagnostics.Trace.WriteLine($"{receivedMessage}");
          if (receivedMessage is LogStartMessage logStartMessage)
          {
            tmpNumberOfLogs = logStartMessage.ItemCount;
          }
          else if (receivedMessage is LogItemMessage logItemMessage)
          {
            logItemMessages.Add(logItemMessage);
            tmpIndex++;
          }

          // Example: ItemCount 4 signals after the fourth item. ItemCount 0 signals as soon as the
          // start message arrives, since 0 >= 0.
          if (tmpNumberOfLogs != null && (tmpIndex >= LogsInBlock || tmpIndex >= tmpNumberOfLogs))
          {
            waitHandler.Set();
          }
        };
        var receivedMessageAllGood = false;

        logItemMessages.Clear();
        waitHandler.Reset();
        System.Diagnostics.Trace.WriteLine("FirstBlock");
        // Subscribing before SendAsync keeps replies that arrive immediately from being lost.
        link.MessageReceivedEvent += messageReceivedEventHandler;
        link.SendAsync(toSend);

        if (waitHandler.WaitOne(ReadTimeoutMs))
        {
          receivedMessageAllGood = true;
        }

        // Detached after the wait ends, so late messages are no longer added to the list.
        link.MessageReceivedEvent -= messageReceivedEventHandler;

        numberOfLogs = tmpNumberOfLogs;

        if (receivedMessageAllGood)
        {
          // Sorting by index makes the result independent of the order in which messages arrived.
          return
            logItemMessages.Select(MessageToClmLogItem)
              .OrderBy(x => x.Index);
        }

        // Reached on timeout. The exception carries the ToColdStartBuffer request.
        throw new NoResponseException(toSend);
      }
      finally
      {
        // Releases exclusive access on both return and throw.
        link.ReleaseExclusiveAccess();
      }
    }

    /// <summary>
    /// Get next block of logs from Clm.
    /// </summary>
    /// <param name="link">Link to be used.</param>
    /// <param name="address">Address to get logs from.</param>
    /// <param name="totalNumberOfLogs">Number of logs in cls log output</param>
    /// <returns>Enumerator of Log block.</returns>
    public IOrderedEnumerable<ClmLogEntryThirdGen> GetNextBlockOfLogs(ILink link, DestinationAddress address, uint totalNumberOfLogs)
    {
      try
      {
        link.AcquireExclusiveAcess();
        var logItemMessages = new List<LogItemMessage>();
        var response = new List<ClmLogEntryThirdGen>();

        // Sending request log block by block
        var toSend = new GetLogMessage(address, (int)ThirdGenLogType.ToNextBuffer, 0);

        var waitHandler = new System.Threading.AutoResetEvent(false);
        uint tmpIndex = 0;
        MessageReceivedEventHandler messageReceivedEventHandler = delegate (object source, Message.Hoist.Message receivedMessage)
        {
          System.Diagnostics.Trace.WriteLine($"{receivedMessage}");
          if (receivedMessage is LogItemMessage logItemMessage)
          {
            logItemMessages.Add(logItemMessage);
            // Only LogItemMessages count toward the ten-entry block.
            if (++tmpIndex >= LogsInBlock)
            {
              waitHandler.Set();
            }
          }
          else if (receivedMessage is LogEndMessage)
          {
            waitHandler.Set();
          }
        };
        var receivedMessageAllGood = false;

        logItemMessages.Clear();
        waitHandler.Reset();
        System.Diagnostics.Trace.WriteLine("NextBlock");
        link.MessageReceivedEvent += messageReceivedEventHandler;
        link.SendAsync(toSend);

        if (waitHandler.WaitOne(ReadTimeoutMs))
        {
          receivedMessageAllGood = true;
        }

        link.MessageReceivedEvent -= messageReceivedEventHandler;

        if (receivedMessageAllGood)
        {
          return
            logItemMessages.Select(MessageToClmLogItem)
            .OrderBy(x => x.Index);
        }

        // Reached when neither ten items nor an end message arrived within the timeout.
        throw new NoResponseException(toSend);
      }
      finally
      {
        link.ReleaseExclusiveAccess();
      }
    }

    /// <summary>
    /// Clear all logs from Clm.
    /// </summary>
    /// <param name="link">Link to be used.</param>
    /// <param name="address">Address to clear logs from.</param>
    public void ClearClmLogs(ILink link, DestinationAddress address)
    {
      // Sent synchronously before the verification read. The read acquires exclusive access by
      // itself.
      var toSend = new GetLogMessage(address, (int)ThirdGenLogType.ClearBuffer, 0);

      link.Send(toSend);

      uint? numberOfLogs = 0;
      var logList = new List<ClmLogEntryThirdGen>();
      // Reading the first block is how the remaining count is obtained. The entries are collected
      // but not otherwise used.
      logList.AddRange(this.GetFirstBlockOfLogs(link, address, out numberOfLogs).ToList());

      // Any nonzero count reported after the clear throws, carrying that count.
      if (numberOfLogs != 0)
      {
        throw new ClearClmLogException((uint)numberOfLogs);
      }
    }

    /// <summary>
    /// Maps a log message to an entry with index Index - 1, so item 1 becomes entry 0. Weight is
    /// cast to int.
    /// </summary>
    private ClmLogEntryThirdGen MessageToClmLogItem(LogItemMessage item)
    {
      return new ClmLogEntryThirdGen(
        (int)(item.Index - 1),
        item.Date,
        item.Time,
        item.Duration,
        (int)item.Weight,
        item.Height);
    }
  }
}
