/*
 * Builds or parses a telegram that writes a run of program bytes at a block-aligned address. The
 * validating constructor checks the address and length, derives block counts and serialises them
 * with GenerateMessageDataBytes. The parsing constructor reads the same layout back. The layout is
 * a length byte, a firmware-area byte, two address bytes and then the program data. Both
 * constructors put the low address byte first for Mpc_Leader and SimpleController and the high
 * byte first for any other destination, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpcSc
{
    public class WriteProgramMessage : RequestMessage
    {
        public const int SizeOfBlock = 256;
        public const int MaximumAllowedLengthInBlocks = 9;
        /// <summary>
        /// Caps one telegram at 9 × 256 = 2304 program bytes.
        /// </summary>
        public const int MaximumNumberOfProgramBytes = SizeOfBlock * MaximumAllowedLengthInBlocks;
        public const int MaximumAddressInBytes = UInt16.MaxValue * SizeOfBlock; // 16776960

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 3000;

        protected override Type DefaultResponse => typeof(WriteProgramResponse);


        public WriteProgramMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.WriteProgramMessage;
            DataBytes = dataBytes as List<byte>;

            // Reads fields in GenerateMessageDataBytes order: block count, area, two address
            // bytes, then program data.
            var parser = new DataArrayConsumer(DataBytes, 0);
            LengthInBlocks = parser.GetByte();
            LengthInBytes = LengthInBlocks * SizeOfBlock;
            FirmwareArea = parser.GetByte();
            var first = parser.GetByte();
            var second = parser.GetByte();
            // For example, bytes 2,1 give 1 × 256 + 2 = 258 blocks for Mpc_Leader or
            // SimpleController, and 2 × 256 + 1 = 513 blocks otherwise.
            AddressInBlocks = (ushort) (DestinationAddress == DestinationAddress.Mpc_Leader || DestinationAddress == DestinationAddress.SimpleController
                ? second * SizeOfBlock + first : first * SizeOfBlock + second);
            AddressInBytes = AddressInBlocks * SizeOfBlock;
            // Takes exactly LengthInBlocks × 256 bytes, so the data must hold at least that many
            // after the four header bytes.
            ProgramData = (IReadOnlyList<byte>) parser.GetByteArray(LengthInBytes);
        }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public WriteProgramMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,  Int16 addressInBlocks, IEnumerable<byte> programBytes)
            : this(destinationAddress, addressInBlocks * SizeOfBlock, programBytes, 0)
        {
            SourceAddress = sourceAddress;
        }

        /// <summary>Defines how much program data to write from a certain address, including parameter validation.</summary>
        public WriteProgramMessage(DestinationAddress destinationAddress, int addressInBytes, IEnumerable<byte> programBytes, ProtocolArea firmwareArea = ProtocolArea.AREA_MPC_FW)
            : base(destinationAddress)
        {
            AddressInBytes = addressInBytes;
            // Mpc_Leader may take an unaligned address. Its block address is then truncated, so
            // 300 bytes becomes block 1.
            if (destinationAddress != DestinationAddress.Mpc_Leader && !IsMultipleOfBlock(addressInBytes))
            {
                throw new ArgumentException($"Provided address {AddressInBytes} is not a multiple of block size {SizeOfBlock}");
            }

            // Keeps AddressInBlocks within a ushort (at most 65535).
            if (AddressInBytes > MaximumAddressInBytes)
            {
                throw new ArgumentException($"Provided address {AddressInBytes}, exceeds maximum {MaximumAddressInBytes}");
            }

            LengthInBytes = programBytes.Count();
            if (!IsMultipleOfBlock(LengthInBytes))
            {
                throw new ArgumentException($"Provided number of program bytes {LengthInBytes}, is not a multiple of block size {SizeOfBlock}");
            }

            // Zero passes the multiple-of-block test, so empty input needs this separate check.
            if (LengthInBytes == 0)
            {
                throw new ArgumentException($"No program bytes provided");
            }

            if (LengthInBytes > MaximumNumberOfProgramBytes)
            {
                throw new ArgumentException($"Provided number of program bytes {LengthInBytes}, exceeds maximum {MaximumNumberOfProgramBytes}");
            }

            // After the checks this is 1 to 9, for example 512 bytes gives 2 blocks.
            LengthInBlocks = (byte)(LengthInBytes / SizeOfBlock);
            AddressInBlocks = (ushort) (AddressInBytes / SizeOfBlock);
            // Reuses the caller's collection if it is already an IReadOnlyList; otherwise it
            // copies it into a new list.
            ProgramData = programBytes as IReadOnlyList<byte> ?? programBytes.ToList();

            FirmwareArea = (byte)firmwareArea;
            DataBytes = GenerateMessageDataBytes();
            TelegramType = TelegramType.WriteProgramMessage;
            CreateMessage();
        }

        public byte LengthInBlocks { get; }

        public int LengthInBytes { get; }

        public byte FirmwareArea { get; }

        public ushort AddressInBlocks { get; }

        public int AddressInBytes { get; }

        public IReadOnlyList<byte> ProgramData { get; }


        private bool IsMultipleOfBlock(int value) => value % SizeOfBlock == 0;

        /// <summary>
        /// With 2 blocks the result is 4 header bytes plus 512 program bytes, 516 in total.
        /// </summary>
        private IReadOnlyCollection<byte> GenerateMessageDataBytes()
        {
            var data = new List<byte>();

            data.Add(LengthInBlocks);
            data.Add(FirmwareArea);
            // Block address 258 becomes bytes 2,1 here and 1,2 in the other branch, which mirrors
            // the parsing constructor.
            if (DestinationAddress == DestinationAddress.Mpc_Leader || DestinationAddress == DestinationAddress.SimpleController)
            {
                data.Add((byte) (AddressInBlocks % SizeOfBlock));
                data.Add((byte) (AddressInBlocks / SizeOfBlock));
            }
            else
            {
                data.Add((byte) (AddressInBlocks / SizeOfBlock));
                data.Add((byte) (AddressInBlocks % SizeOfBlock));
            }
            data.AddRange(ProgramData);

            return data;
        }
    }
}
