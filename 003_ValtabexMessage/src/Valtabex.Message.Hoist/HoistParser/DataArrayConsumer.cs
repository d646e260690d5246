/*
 * Reads typed values one after another from a copied byte buffer, using a cursor that every getter
 * advances by the number of bytes it consumes. The first constructor treats byte 0 as a length
 * count and starts past a header of 2 or 3 bytes, depending on telegram type. The second
 * constructor reads from a caller-chosen index up to the end of the buffer. Each getter compares
 * the cursor plus its width against dataLength and throws ArgumentOutOfRangeException before
 * moving the cursor, so a failed read leaves the position unchanged. Multi-byte values go through
 * BitConverter and follow the platform's byte order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Valtabex.Message.Enums;

namespace Valtabex.Message.HoistParser
{
    public class DataArrayConsumer
    {
        /// <summary>
        /// A private copy of the input, so changes to the caller's sequence after construction do
        /// not affect reads.
        /// </summary>
        private readonly List<byte> dataBytes;
        /// <summary>
        /// Exclusive upper bound for the cursor; when set from the length byte it can differ from
        /// dataBytes.Count.
        /// </summary>
        private readonly int dataLength;
        /// <summary>
        /// Index of the next byte to read; only the getters move it, and they only move it forward.
        /// </summary>
        private int currentIndex;

        public DataArrayConsumer(IEnumerable<byte> dataBytes, TelegramType telegramType = TelegramType.Normal)
        {
            this.dataBytes = new List<byte>(dataBytes);
            // The four MPC and SC telegram types carry one more header byte before the payload, so
            // reading starts at index 3 instead of 2.
            if ((telegramType == TelegramType.MpcRequest) || (telegramType == TelegramType.MpcResponse) ||
                (telegramType == TelegramType.ScRequest) || (telegramType == TelegramType.ScResponse))
            {
                currentIndex = 3;
            }
            else
            {
                currentIndex = 2;
            }

            // Byte 0 holds a count, and the bound is that count plus one, so valid indices run
            // from 0 through the count. For example, a first byte of 10 gives dataLength 11,
            // leaving 9 payload bytes for a Normal telegram that starts at 2, or 8 for an MPC one
            // that starts at 3. An empty sequence throws here from the list indexer.
            dataLength = this.dataBytes[0];
            dataLength++;
        }

        /// <summary>
        /// Used when the caller knows where the data begins; the whole buffer is readable, so
        /// dataLength is simply the count.
        /// </summary>
        public DataArrayConsumer(IEnumerable<byte> dataBytes, int startIndex)
        {
            currentIndex = startIndex;
            this.dataBytes = new List<byte>(dataBytes);
            dataLength = this.dataBytes.Count;

            // At least one byte must lie at or after startIndex: with 5 bytes, startIndex 4 leaves
            // one readable byte, while startIndex 5 throws.
            if (dataLength <= currentIndex)
            {
                throw new ArgumentException("No data bytes available");
            }
        }

        /// <summary>
        /// The compiler fills in the caller-info parameters at each call site, so the exception
        /// names the calling file, without its directory, and the calling line.
        /// </summary>
        public byte GetByte([CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0)
        {
            // With currentIndex 10 and dataLength 11 one byte remains and the read succeeds; at 11
            // it throws.
            if (currentIndex + 1 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter at " + Path.GetFileName(fileName) + ":" +
                                                      lineNumber + " has length " + 1 + " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var tempByte = dataBytes[currentIndex];
            currentIndex++;

            return tempByte;
        }

        public sbyte GetSByte([CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0)
        {
            if (currentIndex + 1 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter at " + Path.GetFileName(fileName) + ":" +
                                                      lineNumber + " has length " + 1 + " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var tempByte = dataBytes[currentIndex];
            currentIndex++;

            // The cast reinterprets the bit pattern in the default unchecked context, so 255
            // becomes -1 and 128 becomes -128.
            return (sbyte) tempByte;
        }

        public ushort GetWord()
        {
            if (currentIndex + 2 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter has length " + 2 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            // GetRange copies the two bytes out so BitConverter can decode them from offset 0; on
            // a little-endian platform the bytes 0x34, 0x12 give 0x1234.
            var wordBytes = dataBytes.GetRange(currentIndex, 2).ToArray();
            currentIndex += 2;

            return BitConverter.ToUInt16(wordBytes, 0);
        }

        public UInt32 GetDoubleWord()
        {
            if (currentIndex + 4 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter has length " + 4 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var doubleWordBytes = dataBytes.GetRange(currentIndex, 4).ToArray();
            currentIndex += 4;

            return BitConverter.ToUInt32(doubleWordBytes, 0);
        }

        public UInt64 GetUInt64()
        {
            if (currentIndex + 8 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter has length " + 8 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var doubleWordBytes = dataBytes.GetRange(currentIndex, 8).ToArray();
            currentIndex += 8;

            return BitConverter.ToUInt64(doubleWordBytes, 0);
        }

        /// <summary>
        /// This works like GetDoubleWord, except that the bits are decoded as a two's-complement
        /// Int32, so four 0xFF bytes give -1 instead of 4294967295.
        /// </summary>
        public Int32 GetSignedDoubleWord()
        {
            if (currentIndex + 4 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter has length " + 4 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var doubleWordBytes = dataBytes.GetRange(currentIndex, 4).ToArray();
            currentIndex += 4;

            return BitConverter.ToInt32(doubleWordBytes, 0);
        }

        public Int16 GetSignedWord()
        {
            if (currentIndex + 2 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter has length " + 2 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var wordBytes = dataBytes.GetRange(currentIndex, 2).ToArray();
            currentIndex += 2;

            return BitConverter.ToInt16(wordBytes, 0);
        }

        /// <summary>
        /// Decodes 4 bytes as an IEEE 754 single-precision value in the platform's byte order.
        /// </summary>
        public float GetFloat()
        {
            if (currentIndex + 4 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested parameter has length " + 4 +
                                                      " but there is only " + (dataLength - currentIndex) +
                                                      " left in the array");
            }

            var floatBytes = dataBytes.GetRange(currentIndex, 4).ToArray();
            currentIndex += 4;

            return BitConverter.ToSingle(floatBytes, 0);
        }

        public bool GetBool()
        {
            // Convert.ToBoolean returns true for any nonzero byte, so 1 and 255 both read as true;
            // the width check and cursor step come from GetByte.
            return Convert.ToBoolean(GetByte());
        }

        /// <summary>
        /// Reads a fixed-width field: all length bytes are consumed even when the text inside is
        /// shorter.
        /// </summary>
        public string GetString(int length)
        {
            if (currentIndex + length > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested string has length " + length +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " left in the array");
            }

            var stringBytes = dataBytes.GetRange(currentIndex, length).ToArray();
            currentIndex += length;

            // The bytes are decoded as UTF-8 and cut at the first NUL, so a 4-byte field of 'A',
            // 'B', 0, 0 yields "AB" while the cursor still moves by 4; with no NUL the whole field
            // is returned.
            return Encoding.UTF8.GetString(stringBytes).Split('\0')[0];
        }

        public IEnumerable<byte> GetByteArray(int arraySize)
        {
            // The total is checked up front, so either every element is read or none is, and the
            // per-element GetByte checks cannot fail. A size of 0 returns an empty list and
            // consumes nothing.
            if (currentIndex + arraySize > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested array has length " + arraySize +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " bytes left in the array");
            }

            var byteArray = new List<byte>();

            for (var i = 0; i < arraySize; i++)
            {
                byteArray.Add(GetByte());
            }

            return byteArray;
        }

        public IEnumerable<ushort> GetWordArray(int arraySize)
        {
            // Each word takes 2 bytes, so 3 words need 6 bytes from the cursor onward.
            if (currentIndex + arraySize * 2 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested array has length " + arraySize * 2 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " bytes left in the array");
            }

            var wordArray = new List<ushort>();

            for (var i = 0; i < arraySize; i++)
            {
                wordArray.Add(GetWord());
            }

            return wordArray;
        }

        public IEnumerable<UInt32> GetDoubleWordArray(int arraySize)
        {
            // Each element takes 4 bytes, so 3 elements need 12; checking the whole span first
            // keeps a short buffer from yielding a partial array.
            if (currentIndex + arraySize * 4 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested array has length " + arraySize * 4 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " bytes left in the array");
            }

            var doubleWordArray = new List<UInt32>();

            for (var i = 0; i < arraySize; i++)
            {
                doubleWordArray.Add(GetDoubleWord());
            }

            return doubleWordArray;
        }

        public IEnumerable<float> GetFloatArray(int arraySize)
        {
            // The span is checked as a whole, 4 bytes per float, before any element is decoded.
            if (currentIndex + arraySize * 4 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested array has length " + arraySize * 4 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " bytes left in the array");
            }

            var floatArray = new List<float>();

            for (var i = 0; i < arraySize; i++)
            {
                floatArray.Add(GetFloat());
            }

            return floatArray;
        }

        public IEnumerable<Int32> GetSignedDoubleWordArray(int arraySize)
        {
            // As with the unsigned variant, 4 bytes per element are checked as one span before
            // reading.
            if (currentIndex + arraySize * 4 > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested array has length " + arraySize * 4 +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " bytes left in the array");
            }

            var signedDoubleWordArray = new List<Int32>();

            for (var i = 0; i < arraySize; i++)
            {
                signedDoubleWordArray.Add(GetSignedDoubleWord());
            }

            return signedDoubleWordArray;
        }

        public IEnumerable<bool> GetBoolArray(int arraySize)
        {
            // One byte per flag, each decoded by GetBool's nonzero rule.
            if (currentIndex + arraySize > dataLength)
            {
                throw new ArgumentOutOfRangeException("Requested array has length " + arraySize +
                                                      " but there is only " +
                                                      (dataLength - currentIndex) + " bytes left in the array");
            }

            var boolArray = new List<bool>();

            for (var i = 0; i < arraySize; i++)
            {
                boolArray.Add(GetBool());
            }

            return boolArray;
        }

        /// <summary>
        /// True while at least one byte remains below dataLength; after the first constructor this
        /// compares against the length byte rather than the buffer's size.
        /// </summary>
        public bool HasBytesLeft()
        {
            return currentIndex < dataLength;
        }
    }
}
