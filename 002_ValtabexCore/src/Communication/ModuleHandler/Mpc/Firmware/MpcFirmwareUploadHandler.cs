/*
 * Uploads a firmware image to the leader MPC over a link held exclusively for the whole transfer.
 * Upload takes and releases the lock around TransferFirmware. TransferFirmware pads the image with
 * 0xFF to whole 256-byte blocks and splits it into chunks of at most 2304 bytes. It sends each
 * chunk as a WriteProgramMessage at its byte address and throws on the first unsuccessful
 * response. After each chunk it reports the percentage done to the optional progress handler.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Valtabex.Core.Exceptions.FirmwareUpload;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.SharedThirdGenMpcSc;
using Valtabex.Message.Link;

namespace Valtabex.Core.ModuleHandler.Mpc.Firmware
{
    public static class MpcFirmwareUploadHandler
    {
        /// <summary>
        /// Firmware is padded to this value
        /// </summary>
        private const byte PaddingByte = 0xFF;

        private const int ProgramMemoryDataBlock = 256;

        /// <summary>
        /// 9 × 256 = 2304 bytes per message, a whole number of blocks, so every chunk start stays
        /// block-aligned.
        /// </summary>
        private const int MaximumNumberOfProgramDataBytesInMessage = 9 * ProgramMemoryDataBlock;

        public static void Upload(byte[] firmware, ProtocolArea productArea, ILink link, UploadProgressEventHandler progressEventHandler)
        {
            try
            {
                link.AcquireExclusiveAcess();
                TransferFirmware(link, firmware, productArea, progressEventHandler);
            }
            finally
            {
                // Runs in finally, so the link is freed even when a chunk fails and the transfer
                // throws.
                link.ReleaseExclusiveAccess();
            }
        }

        private static void TransferFirmware(ILink link, byte[] firmware, ProtocolArea productArea, UploadProgressEventHandler progressEventHandler)
        {
            // Copying to a list lets padding be appended without modifying the caller's array.
            var firmwareAsList = firmware.ToList();
            var totalSize = firmwareAsList.Count;
            var uploaded = 0;
            // One segment at base block 0 holds the whole image; the loop handles any segments
            // keyed by base block number.
            var addressList = new Dictionary<int, List<byte>> { { 0x00, firmwareAsList } };


            foreach (var line in addressList)
            {
                var chunkBaseAddress = line.Key;
                var segmentData = line.Value;

                //Segment size not aligned: add padding to make it aligned to ProgramMemoryDataBlock (256 bytes per alignment)
                if (segmentData.Count % ProgramMemoryDataBlock > 0)
                {
                    // Example: 1000 bytes leave a remainder of 232, so 24 padding bytes bring the
                    // segment to 1024.
                    var padding = ProgramMemoryDataBlock - segmentData.Count % ProgramMemoryDataBlock;
                    for (var i = 0; i < padding; i++)
                    {
                        segmentData.Add(PaddingByte);
                    }

                    Trace.WriteLine("Padding " + padding + " bytes");
                }

                // The segment is split into chunks of at most MaximumNumberOfProgramDataBytesInMessage bytes
                var numberOfChunks = segmentData.Count / MaximumNumberOfProgramDataBytesInMessage;
                // Rounds up: a padded 5120 bytes gives 2 full chunks plus a remainder, so 3
                // chunks.
                numberOfChunks += segmentData.Count % MaximumNumberOfProgramDataBytesInMessage > 0 ? 1 : 0;
                Trace.WriteLine("Number of chunks: " + numberOfChunks);

                var offset = 0;

                for (var i = 0; i < numberOfChunks; i++)
                {
                    // The last chunk takes what remains: for 5120 bytes, chunk 2 has 5120 − 4608 =
                    // 512 bytes.
                    var length = (i + 1) * MaximumNumberOfProgramDataBytesInMessage > segmentData.Count
                        ? segmentData.Count - i * MaximumNumberOfProgramDataBytesInMessage
                                                : MaximumNumberOfProgramDataBytesInMessage;
                    var chunk = segmentData.GetRange(i * MaximumNumberOfProgramDataBytesInMessage, length);

                    // The base is in blocks and is scaled by 256; offset adds the bytes already
                    // sent, giving 0, 2304, 4608.
                    var chunkStartAddr = chunkBaseAddress * ProgramMemoryDataBlock + offset;

                    Trace.WriteLine(i + 1 + " of " + numberOfChunks + ". chunkStartAddr: " + chunkStartAddr);

                    var writeProgram = new WriteProgramMessage(DestinationAddress.Mpc_Leader, chunkStartAddr, chunk, productArea);
                    var result = link.Send(writeProgram) as WriteProgramResponse;

                    // Any result other than success aborts the upload without retry; chunks
                    // already written stay written.
                    if (result.Result != WriteProgramResult.WriteProgramResultSuccess)
                    {
                        throw new ReceivedFirmwareChunkCRCException(writeProgram.DestinationAddress);
                    }

                    offset = i * MaximumNumberOfProgramDataBytesInMessage + chunk.Count;
                    uploaded += chunk.Count;


                    //UI INTERACTION
                    if (progressEventHandler != null)
                    {
                        // Rounded to two decimals; for example, 2304 of 4608 bytes gives 50.
                        var uploadCompletion = Math.Round((double)uploaded / totalSize * 100, 2);
                        if (progressEventHandler != null) {
                            progressEventHandler(uploadCompletion);
                        }
                    }
                }
            }
        }
    }
}
