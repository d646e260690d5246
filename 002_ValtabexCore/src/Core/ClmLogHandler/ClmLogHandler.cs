/*
 * Reads, counts and clears the CLM log on a module by exchanging log messages through an
 * IProductCommunicationHandler. Counting sends a set-to-start request and then a first-block
 * request, and the LogStartMessage reply carries the item count. Reading seeks to an index and
 * requests the next block. It turns the LogItemMessage replies into ClmLogItem objects sorted by
 * index and accepts them only if they are consecutive and start at the requested index. Clearing
 * sends an offset request and then counts again, and it succeeds only when the count reads zero.
 * Reads and clears each make up to ten attempts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Core.Exceptions.ThirdGen;

namespace Valtabex.Core.ClmLogHandler
{
    public class ClmLogHandler : IClmLogHandler
    {
        /// <summary>
        /// Passed to SendAndReceiveAny as the size of each next-block request. It is public, so
        /// other code can read the block size.
        /// </summary>
        public const int LogItemBlockSize = 11;

        /// <summary>
        /// Shared limit for clear attempts and for attempts on each individual block read.
        /// </summary>
        private const int NumberOfAttempts = 10;
        /// <summary>
        /// Flag byte values for GetLogMessage. Counting sends SetToStart then GetFirstBlock,
        /// reading sends GetNextBlock after a seek, and clearing sends SetLogOffset.
        /// </summary>
        private const int SetToStartFlag = 2;
        private const int GetFirstBlockFlag = 0;
        private const int GetNextBlockFlag = 1;
        private const int SetLogOffsetFlag = 170;

        /// <summary>
        /// The two sends must go in this order. The first reply is awaited but discarded, and only
        /// the second reply's ItemCount (cast from its raw type to int) is returned.
        /// </summary>
        public int GetNumberOfClmLogItems(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            communicationHandler.Send(
                GetLogMessage(moduleType, SetToStartFlag),
                typeof(GetLogResponse));
            
            var logResponse = communicationHandler.Send(
                GetLogMessage(moduleType, GetFirstBlockFlag),
                typeof(LogStartMessage)) as LogStartMessage;
            
            return (int) logResponse.ItemCount;
        }

        /// <summary>
        /// Each ClearClmLogException, raised when items remain after a clear, is kept and retried.
        /// After ten failures the last one is rethrown. Any other exception leaves the loop at
        /// once.
        /// </summary>
        public void ClearClmLog(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var exception = new System.Exception();
            for (var i = 0; i < NumberOfAttempts; i++)
            {
                try
                {
                    AttemptClearingAllClmLogItems(communicationHandler, moduleType);
                    return;
                }
                catch (ClearClmLogException e)
                {
                    exception = e;
                    continue;
                }
            }
            
            throw exception;
        }
        
        /// <summary>
        /// Fetches whole blocks, advancing by each block's length until at least numberOfItems are
        /// held, then trims the surplus. Example: index 5, numberOfItems 15, blocks of 11 give
        /// items 5–15 and then 16–26, and Take(15) returns 5–19. An empty block cannot stall the
        /// loop, because the block reader rejects empty results and eventually throws. A
        /// numberOfItems of zero or less returns an empty array without any communication.
        /// </summary>
        public ClmLogItem[] ReadLogItems(
            IProductCommunicationHandler communicationHandler,
            ModuleType moduleType,
            int index,
            int numberOfItems)
        {
            var allItems = new List<ClmLogItem>();

            var numberOfItemsReceived = 0;
            var currentIndex = index;
            while (numberOfItemsReceived < numberOfItems)
            {
                var receivedItems = ReadLogItems(communicationHandler, moduleType, currentIndex);

                allItems.AddRange(receivedItems);
                numberOfItemsReceived += receivedItems.Length;
                currentIndex += receivedItems.Length;
            }

            return allItems.Take(numberOfItems).ToArray();
        }

        /// <summary>
        /// Seeks to one zero-based index and reads one block. If the block is out of sequence or
        /// does not begin at index, the count sequence is re-sent (its result unused) before the
        /// next try. After ten failed tries it throws ReadClmLogException carrying the index.
        /// </summary>
        private ClmLogItem[] ReadLogItems(IProductCommunicationHandler communicationHandler, ModuleType moduleType, int index)
        {
            for (var i = 0; i < NumberOfAttempts; i++)
            {
                var logSeekMessage = LogSeekMessage(moduleType, index);
                communicationHandler.Send(logSeekMessage, typeof(LogSeekResponse));
                var logItems = ReadLogItems(communicationHandler, moduleType);

                if (!AreLogItemsConsecutive(logItems))
                {
                    GetNumberOfClmLogItems(communicationHandler, moduleType);
                    continue;
                }

                if (!IsFirstItemAtCorrectIndex(logItems, index))
                {
                    GetNumberOfClmLogItems(communicationHandler, moduleType);
                    continue;
                }
                
                return logItems.ToArray();
            }

            throw new ReadClmLogException(index);
        }

        /// <summary>
        /// An empty block counts as not at the correct index.
        /// </summary>
        private bool IsFirstItemAtCorrectIndex(IOrderedEnumerable<ClmLogItem> items, int firstLogItemIndex)
        {
            return items.Any() && items.First().Index == firstLogItemIndex;
        }
        
        /// <summary>
        /// Expects each index to be exactly one more than the previous. Example: 4,5,6 passes,
        /// while 4,6 or 4,4 fail. An empty sequence passes here, which is why
        /// IsFirstItemAtCorrectIndex is also checked.
        /// </summary>
        private bool AreLogItemsConsecutive(IOrderedEnumerable<ClmLogItem> items)
        {
            var previousIndex = 0;
            if (items.Any())
                previousIndex = items.First().Index - 1;

            foreach (var item in items)
            {
                if (item.Index != previousIndex + 1)
                    return false;
                previousIndex++;
            }

            return true;
        }

        /// <summary>
        /// Replies that are not LogItemMessage are dropped. The rest are sorted by index, because
        /// the consecutive check depends on ascending order.
        /// </summary>
        private IOrderedEnumerable<ClmLogItem> ReadLogItems(
            IProductCommunicationHandler communicationHandler,
            ModuleType moduleType)
        {
            var logRequestMessage = GetLogMessage(moduleType, GetNextBlockFlag);
            return communicationHandler.SendAndReceiveAny(logRequestMessage, LogItemBlockSize)
                .OfType<LogItemMessage>()
                .Select(MessageToClmLogItem)
                .OrderBy(x => x.Index);
        }

        /// <summary>
        /// The module numbers items from 1, and subtracting 1 gives the zero-based Index used by
        /// callers (reply 1 becomes item 0). The reply's Height is passed as distanceCm.
        /// </summary>
        private ClmLogItem MessageToClmLogItem(LogItemMessage item)
        {
            return new ClmLogItem(
                (int) item.Index - 1, 
                (int) item.Date, 
                (int) item.Time, 
                item.Duration, 
                (int) item.Weight, 
                item.Height);
        }

        /// <summary>
        /// A non-zero count after the offset request raises ClearClmLogException carrying that
        /// count, which ClearClmLog retries.
        /// </summary>
        private void AttemptClearingAllClmLogItems(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            communicationHandler.Send(GetLogMessage(moduleType, SetLogOffsetFlag), typeof(GetLogResponse));
            var numberOfItems = GetNumberOfClmLogItems(communicationHandler, moduleType);

            if (numberOfItems != 0)
                throw new ClearClmLogException(numberOfItems);
        }

        /// <summary>
        /// Converts the caller's zero-based index back to the module's one-based numbering, so
        /// index 0 is sent as 1.
        /// </summary>
        private LogSeekMessage LogSeekMessage(ModuleType moduleType, int index)
        {
            return new LogSeekMessage(
                moduleType.GetDestination(),
                SourceAddress.Service_PC,
                (uint) (index + 1));
        }

        /// <summary>
        /// Every log request shares this shape, differing only in the flag byte; the last field is
        /// always 0.
        /// </summary>
        private GetLogMessage GetLogMessage(ModuleType moduleType, int flag)
        {
            return new GetLogMessage(
                moduleType.GetDestination(),
                SourceAddress.Service_PC,
                (byte) flag,
                (uint) 0);
        }
    }
}
