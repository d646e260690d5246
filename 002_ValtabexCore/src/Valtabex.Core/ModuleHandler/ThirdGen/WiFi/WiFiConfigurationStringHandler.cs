/*
 * Reads and writes a WiFi configuration string on a module. Replies carry the message type at data
 * index 1, a control byte at index 2 and string bytes from index 3 on. Write encodes the value as
 * UTF-8, checks it against the protocol limit and a per-type limit, splits it into chunks of at
 * most 23 bytes plus a zero terminator, sends each chunk, and then reads the value back to confirm
 * it. Read collects reply chunks until one carries the Last flag, and repeats until two reads in a
 * row agree. Both hold the link's exclusive access for their whole run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Valtabex.Core.Exceptions.ThirdGen;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Link;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.ModuleHandler.ThirdGen.WiFi
{
    public static class WiFiConfigurationStringHandler
    {
        private const int MinimumLength = 3;
        private const int TypePosition = 1;
        private const int ControlBytePosition = 2;
        private const int StringStartPosition = 3;

        /// <summary>
        /// The largest number of string bytes placed in one write chunk.
        /// </summary>
        private const int MaxByteCountInMessage = 23;
        /// <summary>
        /// Upper bound for any encoded value, whatever the per-type memory size.
        /// </summary>
        private const int MaxEncodedByteCountSupportedByProtocol = 68;

        // Max read/write attempts to try to get a valid value
        private const int MaxNumberOfCheckReads = 3;

        // Max number of times to send a read request and wait for the response
        private const int NumberOfAttempts = 3;

        /// <summary>
        /// ReadTimeoutMs is the wait for each read attempt; WriteTimeoutMs is passed as the wait
        /// for each chunk write request.
        /// </summary>
        private const int ReadTimeoutMs = 500;
        private const int WriteTimeoutMs = 3000;

        /// <summary>
        /// These getters give the byte limit Write will enforce, each being the smaller of the
        /// per-type size and 68. For example, the WPA key gives 63.
        /// </summary>
        public static int GetMaxEncodedEAPUsernameLength()
        {
            return GetMaxEncodedLength(MessageType.MESS_WIFI_EAP_USERNAME);
        }

        public static int GetMaxEncodedEAPPasswordLength()
        {
            return GetMaxEncodedLength(MessageType.MESS_WIFI_EAP_PASSWORD);
        }

        public static int GetMaxEncodedHostURLLength()
        {
            return GetMaxEncodedLength(MessageType.MESS_WIFI_HOST_URL);
        }

        public static int GetMaxEncodedWPAPSKLength()
        {
            return GetMaxEncodedLength(MessageType.MESS_WIFI_WPA_PSK);
        }

        public static int MaxEncodedAPSSIDLength()
        {
            return GetMaxEncodedLength(MessageType.MESS_WIFI_AP_SSID);
        }

        public static string Read(MessageType stringType, DestinationAddress address, Valtabex.Message.Link.Link link)
        {
            try
            {
                link.AcquireExclusiveAcess();

                var lastRead = "";

                // Up to four reads, because the bound is inclusive. Reads "a", "b", "b" stop at
                // the third and return "b". An empty first read equals the initial empty string
                // and returns at once. Four reads that all differ return the fourth.
                for (var i = 0; i <= MaxNumberOfCheckReads; i++)
                {
                    var thisRead = AttemptReading(stringType, address, link);

                    if (lastRead.Equals(thisRead))
                    {
                        break;
                    }
                    lastRead = thisRead;
                }

                return lastRead;
            }
            finally
            {
                link.ReleaseExclusiveAccess();
            }
        }

        public static void Write(MessageType stringType, string value, DestinationAddress address, Valtabex.Message.Link.Link link)
        {
            try
            {
                link.AcquireExclusiveAcess();

                // Each of three rounds rewrites every chunk and then reads the value back; the
                // first exact match returns.
                for (var i = 0; i < MaxNumberOfCheckReads; i++)
                {
                    AttemptWriting(stringType, value, address, link);

                    if (AttemptReading(stringType, address, link).Equals(value))
                    {
                        return;
                    }
                }
                // something went wrong.
                throw new ValueWriteException(new RequestWrapper(new WiFiConfigurationStringMessage(address, stringType)));

            }
            finally
            {
                link.ReleaseExclusiveAccess();
            }
        }

        
        private static void AttemptWriting(MessageType stringType, string value, DestinationAddress address, Valtabex.Message.Link.Link link)
        {
            // Encoding and length checks happen before any chunk is sent, so a value that is too
            // long throws without reaching the module.
            var bytesToWriteChunks = SplitBytesIntoWriteChunks(EncodeAndCheckLength(stringType, value));

            // Every chunk but the final one carries the Write flag. The final one carries Last,
            // the same flag Read waits for to stop collecting.
            for (var i = 0; i < bytesToWriteChunks.Length - 1; i++)
            {

                AttemptWritingChunk(stringType, bytesToWriteChunks[i], address, WiFiMessageControlFlag.Write, link);
                Trace.WriteLine("Writing ");
            }

            AttemptWritingChunk(stringType, bytesToWriteChunks.Last(), address, WiFiMessageControlFlag.Last, link);
        }

        private static byte[] EncodeAndCheckLength(MessageType stringType, string value)
        {
            var bytesToWrite = Encoding.UTF8.GetBytes(value);

            var byteCount = bytesToWrite.Length;
            // The protocol limit is checked first. A 40-byte host URL passes both checks (limit
            // 45), while a 40-byte EAP username fails the second (limit 32).
            if (bytesToWrite.Length > MaxEncodedByteCountSupportedByProtocol)
            {
                throw new ArgumentOutOfRangeException($"Cannot write the {stringType} associated string. Maximum length of the encoded string supported by the protocol is {MaxEncodedByteCountSupportedByProtocol}. Length of the encoded provided string is {byteCount}");
            }

            var maxMemoryByteCount = GetMaxEncodedByteCountAllocatedInMemory(stringType);
            if (bytesToWrite.Length > maxMemoryByteCount)
            {
                throw new ArgumentOutOfRangeException($"Cannot write the {stringType} associated string. Number of bytes reserved for this value is {maxMemoryByteCount}. Length of the encoded provided string is {byteCount}");
            }

            return bytesToWrite;
        }

        /// <summary>
        /// Per-type byte sizes; any type not listed falls back to the protocol maximum of 68.
        /// </summary>
        private static int GetMaxEncodedByteCountAllocatedInMemory(MessageType stringType)
        {
            switch(stringType)
            {
                case MessageType.MESS_WIFI_EAP_USERNAME:
                    return 32;

                case MessageType.MESS_WIFI_HOST_URL:
                    return 45;

                case MessageType.MESS_WIFI_EAP_PASSWORD:
                    return 32;

                case MessageType.MESS_WIFI_WPA_PSK:
                    return 63;

                case MessageType.MESS_WIFI_AP_SSID:
                    return 34;

                case MessageType.MESS_WIFI_IP:
                    return 6;

                default:
                    return MaxEncodedByteCountSupportedByProtocol;
            }
        }

        private static int GetMaxEncodedLength(MessageType stringType)
        {
            var byteCount = GetMaxEncodedByteCountAllocatedInMemory(stringType);

            // Each listed size is below 68 and is returned as is. The default case gives 68, which
            // the cap leaves unchanged.
            if(byteCount < MaxEncodedByteCountSupportedByProtocol)
            {
                return byteCount;
            }
            return MaxEncodedByteCountSupportedByProtocol;
        }

        private static string AttemptReading(MessageType stringType, DestinationAddress address, Valtabex.Message.Link.Link link)
        {

            var requestMessage = new WiFiConfigurationStringMessage(address, stringType);
           

            // Filled by the handler and cleared before each attempt, so a retry does not append to
            // a partial earlier read.
            var stringBytes = new List<byte>();

            var reset = new AutoResetEvent(false);
            MessageReceivedEventHandler handler = (source, receivedMessage) =>
            {
                // Any WifiMessageResponse ends the wait, even one that carries no string bytes.
                if (receivedMessage is WifiMessageResponse)
                {
                    reset.Set();
                }
                
                // Only replies whose type byte matches the requested string are collected. Their
                // bytes are appended in arrival order, and the chunk with the Last flag ends the
                // wait.
                if (IsCorrectTypeMessage(receivedMessage, stringType))
                {
                    stringBytes.AddRange(GetStringBytes(receivedMessage));
                    if (IsLastMessage(receivedMessage))
                    {
                        reset.Set();
                    }
                }
           
            };
            var success = false;

            for (var i = 0; i < NumberOfAttempts; i++)
            {
                stringBytes.Clear();
                reset.Reset();
                // The handler is attached and removed for each attempt, so nothing is collected
                // between attempts.
                link.MessageReceivedEvent += handler;
                link.SendAsync(requestMessage);
                // An attempt fails if no signal comes within 500 ms; after three failures
                // NoResponseException is thrown.
                if (reset.WaitOne(ReadTimeoutMs))
                {
                    success = true;
                }

                link.MessageReceivedEvent -= handler;

                
                if (success)
                {
                    break;
                }
            }

            if (!success)
            {
                throw new NoResponseException(requestMessage);
            }

            // Decodes the collected bytes as UTF-8, the same encoding Write uses, so the read-back
            // can be compared with the written value.
            return Encoding.UTF8.GetString(stringBytes.ToArray()).Trim((char)0x00);
        }

       private static void AttemptWritingChunk(MessageType stringType, byte[] chunk, DestinationAddress address, WiFiMessageControlFlag flag, Valtabex.Message.Link.Link link)
        {
            
            // The count placed in the control byte leaves out the zero terminator. For "abc" the
            // chunk is [a,b,c,0], so 3 is ORed with the Last flag. A full 23-byte chunk reports
            // 23, and a final chunk holding only [0] reports 0.
            var lastByteCount = chunk.Length;
            if (chunk.Last() == 0)
            {
                lastByteCount--;
            }

            // Flag and count are merged into one control byte by bitwise OR. The wrapper sets
            // WifiMessageResponse as the expected reply and WriteTimeoutMs as the wait.
            var message = new RequestWrapper(new WiFiConfigurationStringMessage(address, stringType, (byte)((byte)(int)flag | lastByteCount), chunk))
                .SetResponse(typeof(WifiMessageResponse)).SetTime(WriteTimeoutMs);

            link.Send(message);
            
        }
        
        private static byte[][] SplitBytesIntoWriteChunks(byte[] bytes)
        {
            var chunks = new List<byte[]>();

            // 50 bytes give two full chunks of 23 and a final chunk of 4 bytes plus the 0. 46
            // bytes give two full chunks and a final chunk of only [0]. An empty value gives just
            // [0]. A final chunk is always added, so AttemptWritingChunk never gets an empty
            // array.
            var chunkCount = bytes.Length / MaxByteCountInMessage;

            for (var i = 0; i < chunkCount; i++)
            {
                chunks.Add(bytes.Skip(i * MaxByteCountInMessage).Take(MaxByteCountInMessage).ToArray());
            }

            var lastChunk = new List<byte>();
            lastChunk.AddRange(bytes.Skip(chunkCount * MaxByteCountInMessage));
            lastChunk.Add(0);

            chunks.Add(lastChunk.ToArray());

            return chunks.ToArray();
        }

        private static bool IsCorrectTypeMessage(Valtabex.Message.Hoist.Message message, MessageType stringType)
        {
            // Messages with no data, or with fewer than 3 bytes, are ignored instead of being
            // indexed.
            if (message.DataBytes == null)
            {
                return false;
            }

            var bytes = message.DataBytes.ToArray();
            if (bytes.Length < MinimumLength)
            {
                return false;
            }
            return bytes[TypePosition] == (byte)stringType;
        }

        private static bool IsLastMessage(Valtabex.Message.Hoist.Message message)
        {
            // Tests only the Last bit of the control byte. The data length must have been checked
            // first, as AttemptReading does through IsCorrectTypeMessage.
            return (GetControlByte(message) & ((byte)WiFiMessageControlFlag.Last)) > 0;
        }

        private static byte GetControlByte(Valtabex.Message.Hoist.Message message)
        {
            return message.DataBytes.ToArray()[ControlBytePosition];
        }

        private static byte[] GetStringBytes(Valtabex.Message.Hoist.Message message)
        {
            // Drops every zero byte in the string part, not only trailing padding.
            return message.DataBytes.Skip(StringStartPosition).Where(x => x != 0).ToArray();
        }
    }

    internal class WiFiConfigurationStringMessage : Valtabex.Message.Hoist.Message
    {
        /// <summary>
        /// The defaults build a read request, with flag byte 0x80 and no value. Writes pass their
        /// combined control byte and chunk, and the chunk is added after the flag.
        /// </summary>
        public WiFiConfigurationStringMessage(DestinationAddress address, MessageType messageType, byte flag = 0x80, byte[] value = null)
            : base(address, SourceAddress.Service_PC)
        {
            var dataCreator = new DataArrayCreator(messageType);
            TelegramType = TelegramType.Normal;

            dataCreator.AddByte(flag);

            if (value != null)
            {
                dataCreator.AddByteArray(value);
            }

            DataBytes = dataCreator.DataBytes;

            CreateMessage();
        }
    }
}
