/*
 * Builds the byte payload of a telegram in a list whose first byte is a length, followed by a one-
 * or two-byte subtype chosen by the constructor and then any values appended through the Add
 * methods. Each Add method checks the running dataLength against a limit before appending, so a
 * rejected value leaves the list as it was. dataLength counts the subtype and value bytes but not
 * the length byte itself. It is written into position 0 only when DataBytes is read, so callers
 * should add all values before reading DataBytes. Multi-byte numbers come from BitConverter and so
 * follow the platform's byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valtabex.Message.Enums;

namespace Valtabex.Message.HoistParser
{
    /// <summary>
    /// Used to create the DataArray part of a telegram, see the document "APPENDIX, PART 1" for more details of the datagram.
    /// </summary>
    public class DataArrayCreator
    {
        /// <summary>
        /// MaxDataLength (25) is the limit most Add methods check dataLength against. AddFloat and
        /// AddString check MaxSize (26) instead, and MaxStringLength (24) is the padded width that
        /// AddString(string) uses.
        /// </summary>
        private const int MaxSize = 26;
        private const int MaxStringLength = 24;
        private const int MaxDataLength = 25;
        private const byte LengthField = 0; // Position of the length field.

        // These fields make up the data telegram.
        private readonly List<byte> dataBytes;
        /// <summary>
        /// Count of bytes after the length byte, subtype included; it is a byte, and the Add checks
        /// keep it below 27.
        /// </summary>
        private byte dataLength;

        /// <summary>
        /// Starts a Normal telegram with a length byte and a single subtype byte, so dataLength
        /// begins at 1.
        /// </summary>
        public DataArrayCreator(MessageType messageType)
        {
            this.dataBytes = new List<byte>();
            this.Init(messageType, 1);
        }

        /// <summary>
        /// Must run on an empty list, because AddLength appends the placeholder at position 0
        /// before AddSubtype appends after it. The dataLength argument is the number of subtype
        /// bytes AddSubtype will add, 1 or 2.
        /// </summary>
        private void Init(MessageType messageType, byte dataLength, TelegramType telegramType = TelegramType.Normal)
        {
            this.dataLength = dataLength;
            this.AddLength();
            this.AddSubtype(messageType, telegramType);
        }

        /// <summary>
        /// The four MPC/SC telegram types carry a 16-bit subtype, so they start with dataLength 2;
        /// every other type starts with 1, matching the bytes AddSubtype writes for the same
        /// switch.
        /// </summary>
        public DataArrayCreator(MessageType messageType, TelegramType telegramType)
        {
            this.dataBytes = new List<byte>();
            switch (telegramType)
            {
                case TelegramType.MpcRequest:
                case TelegramType.MpcResponse:
                case TelegramType.ScRequest:
                case TelegramType.ScResponse:
                    this.Init(messageType, 2, telegramType);
                    break;
                default:
                    this.Init(messageType, 1, telegramType);
                    break;
            }
        }

        /// <summary>
        /// Adds only the length placeholder, with no subtype; dataLength keeps its default of 0, so
        /// the first added byte makes it 1.
        /// </summary>
        public DataArrayCreator()
        {
            this.dataBytes = new List<byte>();
            this.AddLength();
        }

        /// <summary>
        /// Each read rewrites position 0 with the current dataLength and then returns a read-only
        /// wrapper over the live list. Later Add calls show through a collection returned earlier,
        /// but its length byte is refreshed only by reading DataBytes again.
        /// </summary>
        public IReadOnlyCollection<byte> DataBytes
        {
            get
            {
                this.SetLength();
                return this.dataBytes.AsReadOnly();
            }
        }

        public void AddByte(byte item)
        {
            // Example: at dataLength 24 one more byte reaches 25 and is accepted; at 25 the check
            // throws and nothing is appended.
            if (this.dataLength + 1 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 1, MaxDataLength));
            }

            this.dataLength++;
            this.dataBytes.Add(item);
        }

        public void AddSByte(sbyte item)
        {
            if (this.dataLength + 1 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 1, MaxDataLength));
            }

            this.dataLength++;
            // The cast keeps the two's-complement bits, so -1 is stored as 0xFF.
            this.dataBytes.Add((byte)item);
        }

        public void AddBool(bool item)
        {
            // Convert.ToByte maps true to 1 and false to 0, and the value then passes through
            // AddByte's limit check.
            this.AddByte(Convert.ToByte(item));
        }

        public void AddWord(ushort item)
        {
            if (this.dataLength + 2 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 2, MaxDataLength));
            }

            this.dataLength += 2;
            // BitConverter uses the machine's byte order; on little-endian hardware 0x1234 is
            // appended as 34 12.
            var bytes = BitConverter.GetBytes(item);
            this.dataBytes.AddRange(bytes);
        }

        public void AddDoubleWord(uint item)
        {
            if (this.dataLength + 4 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 4, MaxDataLength));
            }

            this.dataLength += 4;
            var bytes = BitConverter.GetBytes(item);
            this.dataBytes.AddRange(bytes);
        }

        public void AddUInt64(ulong item)
        {
            // An eight-byte value fits only while dataLength is at most 17; after a two-byte
            // subtype, 2 + 8 = 10 passes.
            if (this.dataLength + 8 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 8, MaxDataLength));
            }

            this.dataLength += 8;
            var bytes = BitConverter.GetBytes(item);
            this.dataBytes.AddRange(bytes);
        }

        public void AddSignedDoubleWord(int item)
        {
            if (this.dataLength + 4 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 4, MaxDataLength));
            }

            this.dataLength += 4;
            var bytes = BitConverter.GetBytes(item);
            this.dataBytes.AddRange(bytes);
        }

        public void AddSignedWord(short item)
        {
            if (this.dataLength + 2 > MaxDataLength)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 2, MaxDataLength));
            }

            this.dataLength += 2;
            var bytes = BitConverter.GetBytes(item);
            this.dataBytes.AddRange(bytes);
        }

        public void AddFloat(float item)
        {
            // This check compares with MaxSize (26) rather than MaxDataLength, so a float is
            // accepted up to dataLength 22, which then becomes 26.
            if (this.dataLength + 4 > MaxSize)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, 4, MaxDataLength));
            }

            this.dataLength += 4;
            var bytes = BitConverter.GetBytes(item);
            this.dataBytes.AddRange(bytes);
        }

        public void AddString(string item, int maxLength)
        {
            // The string is UTF-8 encoded first, so the limit is in bytes, not characters; a
            // non-ASCII character takes two to four bytes.
            var bytes = Encoding.UTF8.GetBytes(item);
            // An encoded string longer than maxLength is rejected outright rather than truncated.
            if (bytes.Length > maxLength)
            {
                throw new ArgumentOutOfRangeException(string.Format("Max size of encoded string is {0}, size of this string encoded is {1}", maxLength, bytes.Length));
            }
            // Always pad at the end.
            if (bytes.Length < maxLength)
            {
                // Shorter strings are copied into a zero-filled buffer of exactly maxLength bytes,
                // so every string field occupies maxLength bytes; "AB" with maxLength 24 becomes
                // 41 42 followed by 22 zero bytes.
                var paddedBytes = new byte[maxLength];
                for (var i = 0; i < bytes.Length; i++)
                {
                    paddedBytes[i] = bytes[i];
                }
                for (var i = bytes.Length; i < paddedBytes.Length; i++)
                {
                    paddedBytes[i] = 0;
                }
                bytes = paddedBytes;
            }

            // The padded width is checked against MaxSize. At dataLength 1 a 24-byte field gives
            // 25 and is accepted; at dataLength 3 it gives 27 and throws before anything is
            // appended.
            if (this.dataLength + maxLength > MaxSize)
            {
                throw new ArgumentException(string.Format("The data array has a length of {0} and adding {1} takes it above the limit of {2}", this.dataLength, bytes.Length, MaxDataLength));
            }

            this.dataLength += (byte)bytes.Length;
            this.dataBytes.AddRange(bytes);
        }

        public void AddString(string item)
        {
            // Uses the default field width of MaxStringLength, 24 bytes.
            this.AddString(item, MaxStringLength);
        }

        public void AddByteArray(IEnumerable<byte> byteArray)
        {
            // Elements are checked and appended one at a time, so if one exceeds the limit, the
            // earlier elements stay added when the exception is thrown.
            foreach (var item in byteArray)
            {
                this.AddByte(item);
            }
        }

        /// <summary>
        /// Same per-element behaviour as AddByteArray; each word adds 2, so after a one-byte
        /// subtype 12 words fit (1 + 24 = 25) and a 13th throws.
        /// </summary>
        public void AddWordArray(IEnumerable<ushort> wordArray)
        {
            foreach (var item in wordArray)
            {
                this.AddWord(item);
            }
        }

        /// <summary>
        /// Each value adds 4 bytes; after a one-byte subtype six values fit (1 + 24 = 25) and a
        /// seventh throws.
        /// </summary>
        public void AddDoubleWordArray(IEnumerable<uint> doubleWordArray)
        {
            foreach (var item in doubleWordArray)
            {
                this.AddDoubleWord(item);
            }
        }

        public void AddSignedWordArray(IEnumerable<short> wordArray)
        {
            foreach (var item in wordArray)
            {
                this.AddSignedWord(item);
            }
        }

        public void AddSignedDoubleWordArray(IEnumerable<int> doubleWordArray)
        {
            foreach (var item in doubleWordArray)
            {
                this.AddSignedDoubleWord(item);
            }
        }

        /// <summary>
        /// Formats every byte as two hex digits in angle brackets, e.g. &lt;05&gt;&lt;01&gt;.
        /// SetLength is not called here, so position 0 shows the value last written there, which is
        /// 0 until DataBytes has been read.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (byte dataByte in this.dataBytes)
            {
                sb.AppendFormat("<{0:X2}>", dataByte);
            }
            return sb.ToString();
        }

        private void AddLength()
        {
            // Called only while the list is empty, so this appends 0 as a placeholder at
            // LengthField for SetLength to overwrite later.
            this.dataBytes.Add((byte)this.dataBytes.Count);
        }

        private void SetLength()
        {
            // Relies on the placeholder at position 0, which every constructor adds first.
            this.dataBytes[LengthField] = this.dataLength;
        }

        private void AddSubtype(MessageType messageType, TelegramType telegramType)
        {
            // Mirrors the switch in the two-argument constructor; the two must stay in step or
            // dataLength will not match the number of subtype bytes written.
            switch (telegramType)
            {
                case TelegramType.MpcRequest:
                case TelegramType.MpcResponse:
                case TelegramType.ScRequest:
                case TelegramType.ScResponse:
                    {
                        // In this case, the messageType is a 16 bit value.
                        var messageTypeBytes = BitConverter.GetBytes((ushort)messageType);
                        // With BitConverter's byte order, a value of 0x0102 is added as 02 01 on
                        // little-endian hardware.
                        foreach (byte messageTypeByte in messageTypeBytes)
                        {
                            this.dataBytes.Add(messageTypeByte);
                        }

                        break;
                    }

                default:
                    // Only the low 8 bits are kept, so a value of 0x0105 is written as 05.
                    this.dataBytes.Add((byte)(ushort)messageType);
                    break;
            }
        }
    }
}
