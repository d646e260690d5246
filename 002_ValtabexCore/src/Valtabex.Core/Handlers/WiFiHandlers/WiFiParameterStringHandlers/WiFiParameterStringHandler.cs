/*
 * Reads and writes a text WiFi parameter that travels in pieces of at most 23 bytes; the message
 * type and storage size come from the constructor, so each string setting is a thin subclass.
 * Writing encodes to UTF-8, checks the length, splits the bytes into chunks and sends each with
 * the Write flag, and the final one, ending in a zero, with the Last flag. Reading re-sends the
 * same request with a growing reply count until a chunk carries the Last flag, then joins the
 * chunks. Whole reads repeat until two in a row agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers
{
    public class WiFiParameterStringHandler : SimpleReadWriteHandler<string>
    {
        /// <summary>
        /// A chunk reply needs at least three bytes: byte 1 holds the message type, byte 2 the
        /// control byte, and string data starts at byte 3.
        /// </summary>
        private const int MinimumLength = 3;
        private const int TypePosition = 1;
        private const int ControlBytePosition = 2;
        private const int StringStartPosition = 3;

        /// <summary>
        /// MaxNumberOfReadReplies is used with &lt;=, so a single pass can gather up to five
        /// chunks.
        /// </summary>
        private const int MaxNumberOfReadReplies = 4;
        private const int MaxNumberOfReadNextChunkAttempts = 5;
        private const int MaxNumberOfReadAllChunksAttempts = 3;
        /// <summary>
        /// AttemptToRead's loop starts at 1, so this gives two comparison rounds, or up to four
        /// ReadString calls.
        /// </summary>
        private const int MaxNumberOfConsecutiveReadAttempts = 3;

        private const int MaxByteCountInMessage = 23;

        /// <summary>
        /// This storage size includes the terminating zero, so the longest writable encoding is one
        /// byte shorter.
        /// </summary>
        private readonly int maxByteCountInMemory;
        private readonly Message.Enums.MessageType messageType;

        public WiFiParameterStringHandler(Message.Enums.MessageType messageType, int maxByteCountInMemory)
        {
            this.messageType = messageType;
            this.maxByteCountInMemory = maxByteCountInMemory;
        }

        public override string AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            try
            {
                // Two full reads must return identical text before a value is returned; after two
                // mismatched pairs WiFiParameterStringReadException is thrown.
                for (int i = 1; i < MaxNumberOfConsecutiveReadAttempts; i++)
                {
                    var firstResult = ReadString(communicationHandler, moduleType);
                    var secondResult = ReadString(communicationHandler, moduleType);

                    if (firstResult == secondResult)
                    {
                        return firstResult;
                    }
                }

                throw new WiFiParameterStringReadException(messageType);
            }
            catch (WiFiParameterStringEmptyException)
            {
                return string.Empty;
            }
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, string value)
        {
            var allBytes = GetAndCheckEncodedBytes(value);
            var allBytesSplit = SplitBytesIntoWriteChunks(allBytes);

            // Every chunk except the last goes with the Write flag. The final chunk always exists,
            // because the splitter always appends one, and it gets the Last flag.
            for (int i = 0; i < allBytesSplit.Length - 1; i++)
            {
                AttemptWritingChunk(communicationHandler, moduleType, allBytesSplit[i], WifiMessageControlFlag.Write);
            }

            AttemptWritingChunk(communicationHandler, moduleType, allBytesSplit.Last(),
                WifiMessageControlFlag.Last);
        }

        private void AttemptWritingChunk(IProductCommunicationHandler communicationHandler, ModuleType moduleType, byte[] chunk, WifiMessageControlFlag flag)
        {
            // The count in the control byte leaves out the terminating zero: a last chunk of 7
            // text bytes plus 0 is sent as Last | 7, and a full 23-byte chunk as Write | 23.
            int byteCount = chunk.Length;
            if (chunk.Last() == 0)
            {
                byteCount--;
            }
            Message.Hoist.Message message = new WiFiParameterStringMessage(moduleType, messageType, (byte)((byte)flag | byteCount), chunk);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse), 3000, 3);
        }

        private byte[][] SplitBytesIntoWriteChunks(byte[] bytes)
        {
            var splitBytes = new List<byte[]>();

            // For example, 30 bytes give one 23-byte chunk and a last chunk of 7 bytes plus 0;
            // exactly 23 bytes give one full chunk and a last chunk holding only 0; an empty
            // string gives just [0].
            int numberOfFullMessages = bytes.Length / MaxByteCountInMessage;
            for (int i = 0; i < numberOfFullMessages; i++)
            {
                splitBytes.Add(bytes.Skip(i * MaxByteCountInMessage).Take(MaxByteCountInMessage).ToArray());
            }

            var lastList = new List<byte>();
            lastList.AddRange(bytes.Skip(numberOfFullMessages * MaxByteCountInMessage));
            lastList.Add(0);
            splitBytes.Add(lastList.ToArray());

            return splitBytes.ToArray();
        }

        private byte[] GetAndCheckEncodedBytes(string value)
        {
            var actualBytes = Encoding.UTF8.GetBytes(value);

            // One byte of storage is kept for the terminating zero, so with 35 bytes of storage a
            // 34-byte encoding passes and a 35-byte one throws ArgumentOutOfRangeException before
            // anything is sent.
            int maxAllowedLength = maxByteCountInMemory - 1;
            int actualLength = actualBytes.Length;
            if (actualLength > maxAllowedLength)
            {
                throw new ArgumentOutOfRangeException(String.Format("Cannot write the provided string. Maximum allowed length of the encoded string is {0}. Actual encoded length of the string was {1}.", maxAllowedLength, actualLength));
            }

            return actualBytes;
        }

        private string ReadString(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            for (int i = 0; i < MaxNumberOfReadAllChunksAttempts; i++)
            {
                // A pass counts only if it ends on a chunk with the Last flag. A pass cut short by
                // a failed chunk or by the five-chunk cap is retried, up to three passes in all.
                var messages = AttemptReadingAllChunks(communicationHandler, moduleType);
                if (messages.Length != 0 && IsLastMessage(messages.Last()))
                {
                    return AssembleString(messages);
                }
            }

            throw new WiFiParameterStringReadException(messageType);
        }

        private Message.Hoist.Message[] AttemptReadingAllChunks(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var messages = new List<Message.Hoist.Message>();
            for (int i = 0; i <= MaxNumberOfReadReplies; i++)
            {
                var message = ReadNextChunk(communicationHandler, moduleType, messages.ToArray());
                if (message == null)
                {
                    break;
                }

                messages.Add(message);

                if (IsLastMessage(message))
                {
                    break;
                }

                Thread.Sleep(100);
            }

            return messages.ToArray();
        }

        private Message.Hoist.Message ReadNextChunk(IProductCommunicationHandler communicationHandler, ModuleType moduleType,
            Message.Hoist.Message[] alreadyReceivedChunks)
        {
            var readMessage = new WiFiParameterStringMessage(moduleType, messageType);
            var alreadyReadCount = alreadyReceivedChunks.Length;

            for (int i = 0; i < MaxNumberOfReadNextChunkAttempts; i++)
            {
                // The same read request goes out every time with alreadyReadCount + 1 as the reply
                // count. The replies are accepted only if the first alreadyReadCount of them match
                // the chunks already held byte for byte, and the last is then taken as the new
                // chunk.
                var responses = communicationHandler.SendAndReceiveAny(readMessage, alreadyReadCount + 1);

                if (AreCorrectTypeMessages(responses, alreadyReadCount) &&
                    AreMessagesEqual(alreadyReceivedChunks, responses, alreadyReadCount))
                {
                    var lastMessage = responses.Last();
                    // A plain WifiMessageResponse in the new position is taken as an empty value,
                    // and the exception ends the whole read.
                    if (lastMessage is Message.WiFi.WifiMessageResponse)
                    {
                        throw new WiFiParameterStringEmptyException();
                    }

                    if (IsCorrectTypeMessage(lastMessage))
                    {
                        return lastMessage;
                    }
                }
            }

            // Null after five failed attempts tells AttemptReadingAllChunks to stop the current
            // pass.
            return null;
        }

        private string AssembleString(Message.Hoist.Message[] messages)
        {
            var list = new List<byte>();

            foreach (var message in messages)
            {
                list.AddRange(GetStringBytes(message));
            }

            return Encoding.UTF8.GetString(list.ToArray()).Trim('\0');
        }

        private byte[] GetStringBytes(Message.Hoist.Message message)
        {
            // Every zero byte is dropped, not only trailing padding, before the chunks are joined
            // and decoded.
            return message.DataBytes.Skip(StringStartPosition).Where(x => x != 0).ToArray();
        }

        private bool IsLastMessage(Message.Hoist.Message message)
        {
            return (GetControlByte(message) & (byte) WifiMessageControlFlag.Last) > 0;
        }

        private byte GetControlByte(Message.Hoist.Message message)
        {
            return message.DataBytes.ToArray()[ControlBytePosition];
        }

        private bool AreCorrectTypeMessages(Message.Hoist.Message[] messages, int countToCheck)
        {
            for (int i = 0; i < countToCheck; i++)
            {
                if (!IsCorrectTypeMessage(messages[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsCorrectTypeMessage(Message.Hoist.Message message)
        {
            // Replies with no data, or shorter than the three header bytes, are rejected before
            // the type byte is read.
            if (message.DataBytes == null)
            {
                return false;
            }

            var bytes = message.DataBytes.ToArray();
            if (bytes.Length < MinimumLength)
            {
                return false;
            }
            return bytes[TypePosition] == (byte)messageType;
        }

        private bool AreMessagesEqual(Message.Hoist.Message[] list1, Message.Hoist.Message[] list2, int compareCount)
        {
            for (int i = 0; i < compareCount; i++)
            {
                var message1Bytes = list1[i].DataBytes.ToArray();
                var message2Bytes = list2[i].DataBytes.ToArray();
                if (!message1Bytes.SequenceEqual(message2Bytes))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
