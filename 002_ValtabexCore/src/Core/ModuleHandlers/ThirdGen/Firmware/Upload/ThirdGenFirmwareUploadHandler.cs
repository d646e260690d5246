/*
 * Uploads a sparse firmware image, given as a map from address to byte, to one module over a
 * shared link. Upload holds the link's exclusive access for the whole transfer, and
 * SendFirmwareToModule drives the work. PrepareProgramDataForUpload first groups the addresses
 * into contiguous sections that start on a 256-byte block boundary and are padded with 0xFF to the
 * end of their last block. Each section is then split into write messages of at most nine blocks.
 * UploadProgramDataChunk sends each message and retries a failed write a few times before giving
 * up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Exceptions.FirmwareUpload;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Link;
using Valtabex.Message.Hoist.SharedThirdGenMpcSc;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Firmware
{
    public static class ThirdGenFirmwareUploadHandler
    {
        #region Constants

        /// <summary>
        /// Fills the unused tail of a section's last block, so every section is a whole number of
        /// 256-byte blocks.
        /// </summary>
        private const byte PaddingByte = 0xFF;
        /// <summary>
        /// Limits the number of address entries in the firmware map, not the highest address.
        /// </summary>
        private const int MaximumNumberOfDataBytes = 16777216; // 16MB
        private const int ProgramMemoryDataBlock = 256; // 256 bytes
        /// <summary>
        /// Each write message carries at most nine whole blocks, so every chunk except a section's
        /// first ends on a block boundary.
        /// </summary>
        private const int MaximumNumberOfProgramDataBytesInMessage = ProgramMemoryDataBlock * 9; // 2304 bytes
        private const int NumberOfAttempts = 3;

        #endregion

        #region Private Methods

        #region Data Preparation

        public static void Upload(IReadOnlyDictionary<int, byte> firmware, DestinationAddress moduleAddress, Link link, UploadProgressEventHandler progressEventHandler)
        {
            try
            {
                // Access is released in the finally block even when preparation or a chunk write
                // throws, so a failed upload does not leave the link locked.
                link.AcquireExclusiveAcess();
                SendFirmwareToModule(firmware, moduleAddress, link, progressEventHandler);
            }
            finally
            {
                link.ReleaseExclusiveAccess();
            }
        }

        private static void SendFirmwareToModule(IReadOnlyDictionary<int, byte> firmware, DestinationAddress moduleAddress, Link link, UploadProgressEventHandler progressEventHandler)
        {
            var programData = PrepareProgramDataForUpload(firmware);
            // The total includes the padding bytes, so progress reaches 100 only when every padded
            // byte has been sent.
            var totalBytes = programData.Values.Select(scetion => scetion.Count()).Sum();
            var sentBytes = 0;

            foreach (var programDataSection in programData)
            {
                var startAddress = programDataSection.Key;
                var data = programDataSection.Value;
                // This is the ceiling of the division: a 5120-byte section gives 2 full chunks
                // plus 1 for the 512-byte remainder, so 3 chunks.
                var numberOfChunks = data.Count / MaximumNumberOfProgramDataBytesInMessage;
                numberOfChunks += data.Count % MaximumNumberOfProgramDataBytesInMessage > 0 ? 1 : 0;

                for (var chunkIndex = 0; chunkIndex < numberOfChunks; chunkIndex++)
                {

                    List<byte> chunk;
                    // Chunks are taken from the end of the section backwards. For 5120 bytes,
                    // index 0 sends offsets 2816–5119, index 1 sends 512–2815, and index 2 sends
                    // the remaining 0–511.
                    var chunkSize = data.Count - MaximumNumberOfProgramDataBytesInMessage * chunkIndex;
                    if (chunkSize > MaximumNumberOfProgramDataBytesInMessage)
                    {
                        chunkSize -= MaximumNumberOfProgramDataBytesInMessage;
                        chunk = data.GetRange(chunkSize, MaximumNumberOfProgramDataBytesInMessage);
                    }
                    else
                    {
                        chunk = data.GetRange(0, chunkSize);
                        chunkSize = 0;
                    }

                    // In the last pass chunkSize is reset to 0, so the final chunk is written at
                    // the section's own start address.
                    var chunkStartAddress = startAddress + chunkSize;
                    UploadProgramDataChunk(moduleAddress, chunk, chunkStartAddress, link);

                    sentBytes += chunk.Count;

                    if (progressEventHandler != null)
                    {
                        // Gives a percentage rounded to two decimals, for example 512 of 5120
                        // bytes gives 10.
                        var progress = Math.Round(((double) sentBytes / totalBytes) * 100, 2);
                        progressEventHandler?.Invoke(progress);
                    }
                }
            }
        }

        private static Dictionary<int, List<byte>> PrepareProgramDataForUpload(IReadOnlyDictionary<int, byte> firmware)
        {
            bool startNew = false;
            if (firmware.Count > MaximumNumberOfDataBytes)
                throw new ArgumentException($"Program memory data cannot exceed {MaximumNumberOfDataBytes} number of bytes");

            // The sorted copy gives ascending addresses and takes the padding entries. The
            // caller's map is never changed.
            var data = new SortedDictionary<int, byte>(firmware.ToDictionary(pair => pair.Key, pair => pair.Value));
            var dictionary = new Dictionary<int, List<byte>>();
            // The keys are captured before any padding is added, so the loops below see only real
            // firmware addresses.
            List<int> addr = new List<int>(data.Keys);
            // Enumerable.Max throws InvalidOperationException on an empty map, so an empty
            // firmware never gets past this line.
            int maxValue = addr.Max();
            var firstAddrInSection = addr[0];
            int lastAddrInSection;

            if (firstAddrInSection % ProgramMemoryDataBlock != 0)
                throw new ArgumentException("Hexfile not supported.");

            if (firmware.Count == 1)
            {
                lastAddrInSection = firstAddrInSection;

                // Example: a single byte at 512 gives 255 - 0 = 255 padding bytes (513–767), which
                // makes one 256-byte section at 512.
                int paddingBytes = ProgramMemoryDataBlock - 1 - lastAddrInSection % ProgramMemoryDataBlock;

                for (int j = 0; j < paddingBytes; j++)
                    data.Add(lastAddrInSection + 1 + j, PaddingByte);

                lastAddrInSection += paddingBytes;
                var dat = data.Where(d => d.Key >= firstAddrInSection && d.Key <= lastAddrInSection).Select(d => d.Value).ToList();
                dictionary.Add(firstAddrInSection, dat);
            }
            else
            {
                for (var i = 1; i < addr.Count; i++)
                {
                    if (startNew)
                    {
                        firstAddrInSection = addr[i - 1];

                        if (firstAddrInSection % ProgramMemoryDataBlock != 0)
                            throw new ArgumentException("Hexfile not supported.");
                        startNew = false;
                    }

                    // A gap closes the current section at the previous address. The next iteration
                    // then starts the new section at the address after the gap, and that address
                    // must be block-aligned.
                    if (addr[i] - addr[i - 1] != 1)
                    {
                        startNew = true;

                        lastAddrInSection = addr[i - 1];

                        // Example: a section ending at 299 (offset 43 in its block) gets 212 bytes
                        // of padding, 300–511, so the section ends at 511.
                        int paddingBytes = ProgramMemoryDataBlock - 1 - lastAddrInSection % ProgramMemoryDataBlock; // -1 to omit data byte

                        for (int j = 0; j < paddingBytes; j++)
                            data.Add(lastAddrInSection + 1 + j, PaddingByte);

                        lastAddrInSection += paddingBytes;

                        var dat = data.Where(d => d.Key >= firstAddrInSection && d.Key <= lastAddrInSection).Select(d => d.Value).ToList();
                        dictionary.Add(firstAddrInSection, dat);
                    }

                    // Because the keys are sorted, this matches only the last address, which
                    // closes the final section.
                    if (addr[i] == maxValue)
                    {
                        // If the gap came right before the last address, that address starts its
                        // own one-byte section, so it must also be block-aligned.
                        if (startNew)
                        {
                            firstAddrInSection = addr[i];

                            if (firstAddrInSection % ProgramMemoryDataBlock != 0)
                                throw new ArgumentException("Hexfile not supported.");
                        }

                        lastAddrInSection = maxValue;

                        int paddingBytes = ProgramMemoryDataBlock - 1 - lastAddrInSection % ProgramMemoryDataBlock; // -1 to omit data byte

                        for (int j = 0; j < paddingBytes; j++)
                            data.Add(lastAddrInSection + 1 + j, PaddingByte);

                        lastAddrInSection += paddingBytes;

                        var dat = data.Where(d => d.Key >= firstAddrInSection && d.Key <= lastAddrInSection).Select(d => d.Value).ToList();
                        dictionary.Add(firstAddrInSection, dat);
                    }
                }
            }
            return dictionary;
        }

        private static void UploadProgramDataChunk(DestinationAddress module, IReadOnlyCollection<byte> chunk, int address, Link link)
        {
            var requestMessage = new WriteProgramMessage(module, address, chunk, ProtocolArea.AREA_MPC_FW);

            // A response whose result is not success counts as one failed attempt. After three
            // failed attempts the exception names the module whose write failed.
            for (var i = 0; i < NumberOfAttempts; i++)
            {
                var response = link.Send(requestMessage) as WriteProgramResponse;
                if (response.Result == WriteProgramResult.WriteProgramResultSuccess)
                    return;
            }

            throw new ReceivedFirmwareChunkCRCException(module);
        }

        #endregion

        #endregion
    }
}
