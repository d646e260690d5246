/*
 * Encodes or decodes a program-write telegram that places a block-aligned chunk of program bytes
 * at a block-aligned address. The payload is a block count, a reserved byte, a two-byte block
 * address (high byte then low byte), and then the program bytes. The byte-address constructor
 * validates its input and serialises through GenerateMessageDataBytes before framing. The
 * block-address constructor only scales its argument and delegates to it. The data-bytes
 * constructor reads the same layout back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class WriteProgramMessage : Message
    {
        public const int SizeOfBlock = 256;
        public const int MaximumAllowedLengthInBlocks = 9;
        /// <summary>
        /// 9 blocks of 256 bytes give a limit of 2304 program bytes.
        /// </summary>
        public const int MaximumNumberOfProgramBytes = MaximumAllowedLengthInBlocks * SizeOfBlock;
        /// <summary>
        /// Equals 0xffff blocks of 256 bytes, the largest block address that the two-byte field and
        /// the ushort AddressInBlocks can hold.
        /// </summary>
        public const int MaximumAddressInBytes = 0xffff00;

        public WriteProgramMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.WriteProgramMessage;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes, 0);

            LengthInBlocks = dac.GetByte();
            LengthInBytes = LengthInBlocks * SizeOfBlock;
            Reserved = dac.GetByte();
            // High byte times 256 plus low byte rebuilds the block address. For example, bytes
            // 0x01 and 0x23 give block 0x0123 = 291 and byte address 74496.
            AddressInBlocks = (ushort) (dac.GetByte() * SizeOfBlock);
            AddressInBlocks += dac.GetByte();
            AddressInBytes = AddressInBlocks * SizeOfBlock;
            ProgramData = (IReadOnlyList<byte>) dac.GetByteArray(LengthInBytes);
        }

        /// <summary>
        /// Converts a block index to bytes (block 2 becomes address 512) and leaves all checks to
        /// the byte-address constructor.
        /// </summary>
        public WriteProgramMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            short addressInBlocks,
            IEnumerable<byte> programBytes)
            : this(destinationAddress, sourceAddress, addressInBlocks * SizeOfBlock, programBytes)
        {
        }

        public WriteProgramMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            int addressInBytes,
            IEnumerable<byte> programBytes
        ) : base(destinationAddress, sourceAddress)
        {
            AddressInBytes = addressInBytes;
            if (!IsMultipleOfBlock(addressInBytes))
            {
                throw new ArgumentException(
                    $"Provided address {AddressInBytes} is not a multiple of block size {SizeOfBlock}");
            }

            if (AddressInBytes > MaximumAddressInBytes)
            {
                throw new ArgumentException(
                    $"Provided address {AddressInBytes}, exceeds maximum {MaximumAddressInBytes}");
            }

            LengthInBytes = programBytes.Count();
            if (!IsMultipleOfBlock(LengthInBytes))
            {
                throw new ArgumentException(
                    $"Provided number of program bytes {LengthInBytes}, is not a multiple of block size {SizeOfBlock}");
            }

            // A zero length passes the block-multiple test above, since 0 % 256 is 0, so it is
            // rejected separately here.
            if (LengthInBytes == 0)
            {
                throw new ArgumentException("No program bytes provided");
            }

            if (LengthInBytes > MaximumNumberOfProgramBytes)
            {
                throw new ArgumentException(
                    $"Provided number of program bytes {LengthInBytes}, exceeds maximum {MaximumNumberOfProgramBytes}");
            }

            LengthInBlocks = (byte) (LengthInBytes / SizeOfBlock);
            AddressInBlocks = (ushort) (AddressInBytes / SizeOfBlock);
            // A caller's sequence that already implements IReadOnlyList is stored as is rather
            // than copied.
            ProgramData = programBytes as IReadOnlyList<byte> ?? programBytes.ToList();
            Reserved = 0x00;

            DataBytes = GenerateMessageDataBytes();

            TelegramType = TelegramType.WriteProgramMessage;
            CreateMessage();
        }

        public byte LengthInBlocks { get; }
        public int LengthInBytes { get; }
        public byte Reserved { get; }
        public ushort AddressInBlocks { get; }
        public int AddressInBytes { get; }
        public IReadOnlyList<byte> ProgramData { get; }

        private bool IsMultipleOfBlock(int value)
        {
            return value % SizeOfBlock == 0;
        }

        private IReadOnlyCollection<byte> GenerateMessageDataBytes()
        {
            // Example: address 0x012300 with 512 program bytes gives 2 blocks and block address
            // 0x0123, so the payload starts 0x02, 0x00, 0x01, 0x23, followed by the 512 bytes.
            var byteArray = new List<byte>
            {
                LengthInBlocks,
                Reserved,
                (byte) (AddressInBlocks / SizeOfBlock),
                (byte) (AddressInBlocks % SizeOfBlock)
            };
            byteArray.AddRange(ProgramData);
            return byteArray;
        }
    }
}
