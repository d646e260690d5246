/*
 * Uploads a firmware image, given as a map from byte address to byte value, to a module through
 * WriteProgramMessage requests. PrepareProgramDataForUpload first groups the addresses into runs
 * of consecutive bytes. It pads each run with 0xFF to the end of its 256-byte block and keys it by
 * its start address. WriteFirmware hands each run to TransmitProgramData, which cuts it into
 * messages of at most 2304 bytes, sending the highest addresses first. UploadProgramDataChunk then
 * repeats each message until the module reports success, and PropertyUpdateEventHandler is raised
 * after every accepted message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpcSc;

namespace Valtabex.Core.FirmwareHandler
{
    public class ModuleFirmwareHandler : IFirmwareHandler
    {
        /// <summary>
        /// Raised after each accepted message with the number of messages in the current run and
        /// how many of them are done; the count starts over for each run.
        /// </summary>
        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        private const int ProgramMessageTimeoutMs = 3000;
        private const int ProgramMessageAttempts = 3;
        private const byte PaddingByte = 0xFF;
        private const int MaximumNumberOfDataBytes = 0x1000000;
        private const int ProgramMemoryDataBlock = 256;
        /// <summary>
        /// Nine 256-byte blocks, 2304 bytes, per WriteProgramMessage.
        /// </summary>
        private const int MaximumNumberOfProgramDataBytesInMessage = 256 * 9;
        private const int NumberOfAttempts = 3;

        public void WriteFirmware(IProductCommunicationHandler communicationHandler, ModuleType moduleType, IReadOnlyDictionary<int, byte> firmware)
        {
            // Resolves the module type to its destination address and uses the address overload.
            WriteFirmware(communicationHandler, moduleType.GetDestination(), firmware);
        }

        public void WriteFirmware(IProductCommunicationHandler communicationHandler, DestinationAddress moduleAddress, IReadOnlyDictionary<int, byte> firmware)
        {
            var dataChunks = PrepareProgramDataForUpload(firmware);
            // Runs are sent in the order the dictionary enumerates them; each value is already
            // padded to a 256-byte boundary.
            foreach (var dataChunk in dataChunks)
            {
                var readStartAddress = dataChunk.Key;
                var data = dataChunk.Value;
                TransmitProgramData(communicationHandler, moduleAddress, readStartAddress, data);
            }
        }
        
        
        private void TransmitProgramData(IProductCommunicationHandler communication, DestinationAddress module, int byteStartAddr, List<byte> dataToTransmit)
        {
            // calculate number of messages to transmit data
            var numberOfMessages = (int) dataToTransmit.Count / MaximumNumberOfProgramDataBytesInMessage;
            // Ceiling division: 5000 bytes gives 2 full messages plus 1 for the remaining 392, so
            // 3.
            numberOfMessages += dataToTransmit.Count % MaximumNumberOfProgramDataBytesInMessage > 0 ? 1 : 0;

            for (var messageCounter = 0; messageCounter < numberOfMessages; messageCounter++)
            {

                List<byte> chunk;
                // Works back from the end of the run: for 5000 bytes, message 0 takes indexes
                // 2696..4999, message 1 takes 392..2695 and message 2 takes 0..391, leaving the
                // index at 0.
                var byteStartIndex = dataToTransmit.Count - MaximumNumberOfProgramDataBytesInMessage*messageCounter;
                if (byteStartIndex > MaximumNumberOfProgramDataBytesInMessage)
                {
                    byteStartIndex -= MaximumNumberOfProgramDataBytesInMessage;
                    chunk = dataToTransmit.GetRange(byteStartIndex, MaximumNumberOfProgramDataBytesInMessage);
                }
                else
                {
                    chunk = dataToTransmit.GetRange(0, byteStartIndex);
                    byteStartIndex = 0;
                }

                // The device address of a chunk is the run's start address plus the chunk's offset
                // in the run.
                var address = byteStartAddr + byteStartIndex;

                UploadProgramDataChunk(communication, module, chunk, address);

                // notify the event handler after each successfully uploaded chunk
                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(numberOfMessages, messageCounter + 1));
            }
        }
        
        private void UploadProgramDataChunk(IProductCommunicationHandler communication, DestinationAddress module, IReadOnlyCollection<byte> chunk, int address)
        {
            var message = new WriteProgramMessage(module, address, chunk, ProtocolArea.AREA_MPC_FW);

            for (var attempt = 0; attempt < ProgramMessageAttempts; attempt++)
            {
                // Send makes its own 3 attempts with a 3000 ms timeout on each pass; a reply whose
                // Result is not success starts another pass, up to 3 passes.
                var response = communication.Send(message, typeof(WriteProgramResponse), ProgramMessageTimeoutMs, ProgramMessageAttempts) as WriteProgramResponse;

                if (response.Result == WriteProgramResult.WriteProgramResultSuccess)
                {
                    return;
                }
            }

            // Reached only after 3 passes in a row that did not report success.
            throw new CommunicationException($"Program data corrupted during communication with the {module} module");
        }
        
        private  Dictionary<int, List<byte>> PrepareProgramDataForUpload(IReadOnlyDictionary<int, byte> firmware)
        {
            // 0x1000000 is 16,777,216 bytes.
            if (firmware.Count > MaximumNumberOfDataBytes)
            {
                throw new ArgumentException($"Program memory data cannot exceed {MaximumNumberOfDataBytes} number of bytes");
            }

            // Sorted copy, so keys come in ascending address order; padding is added to this copy
            // and not to the caller's dictionary.
            var fwSorted = new SortedDictionary<int, byte>(firmware.ToDictionary(pair => pair.Key, pair => pair.Value));

            var progDataToUpload = new Dictionary<int, List<byte>>();

            // keys is taken before any padding, so the loop below walks only the real firmware
            // addresses; an empty firmware makes Max() throw InvalidOperationException.
            var keys = new List<int>(fwSorted.Keys);
            var max = keys.Max();
            var firstAddrInSection = keys[0]; 

            // Every run must begin on a 256-byte boundary; this checks the first one.
            if (firstAddrInSection % ProgramMemoryDataBlock != 0)
            {
                throw new ArgumentException("Hexfile not supported.");
            }

            var transmittingPartOfHexFile = false;

            // A single byte becomes one 256-byte run: the byte followed by 255 padding bytes.
            if (firmware.Count == 1)
            {
                var lastAddInSection = firstAddrInSection;
                var paddingSize = 0xFF;
                for (var i = 0; i < paddingSize; i++)
                {
                    fwSorted.Add(lastAddInSection + 1 + i, PaddingByte);
                }

                lastAddInSection += paddingSize;

                var data = fwSorted.Where(d => d.Key >= firstAddrInSection && d.Key <= lastAddInSection).Select(d => d.Value).ToList();
                progDataToUpload.Add(firstAddrInSection, data);
            }
            else
            {
                for (var i = 1; i < keys.Count; i++)
                {
                    if (transmittingPartOfHexFile)
                    {
                        // The previous pass found a gap, so keys[i - 1] is the first address after
                        // it and opens a new run, which must also be 256-aligned.
                        firstAddrInSection = keys[i - 1];
                        if (firstAddrInSection % ProgramMemoryDataBlock != 0)
                        {
                            throw new ArgumentException("Hexfile not supported.");
                        }

                        transmittingPartOfHexFile = false;
                    }

                    // A gap closes the current run, which is padded to the end of its block; a run
                    // ending at 0x1FF gets 256 - 1 - 255 = 0 padding bytes.
                    if (keys[i] - keys[i - 1] != 1)
                    {
                        transmittingPartOfHexFile = true;
                        var lastAddInSection = keys[i - 1];
                        var paddingSize = ProgramMemoryDataBlock - 1 - lastAddInSection % ProgramMemoryDataBlock;
                        for (var j = 0; j < paddingSize; j++)
                        {
                            fwSorted.Add(lastAddInSection + 1 + j, PaddingByte);
                        }

                        lastAddInSection += paddingSize;

                        var data = fwSorted.Where(d => d.Key >= firstAddrInSection && d.Key <= lastAddInSection).Select(d => d.Value).ToList();
                        progDataToUpload.Add(firstAddrInSection, data);
                    }

                    // The highest address closes the last run, and if a gap came just before it,
                    // that address starts a run of its own; a max of 0x410 gets 255 - 16 = 239
                    // padding bytes, ending at 0x4FF.
                    if (keys[i] == max)
                    {
                        if (transmittingPartOfHexFile)
                        {
                            firstAddrInSection = keys[i];
                        }

                        var lastAddInSection = max;
                        var paddingSize = ProgramMemoryDataBlock - 1 - lastAddInSection % ProgramMemoryDataBlock;
                        for (var j = 0; j < paddingSize; j++)
                        {
                            fwSorted.Add(lastAddInSection + 1 + j, PaddingByte);
                        }

                        lastAddInSection += paddingSize;

                        var data = fwSorted.Where(d => d.Key >= firstAddrInSection && d.Key <= lastAddInSection).Select(d => d.Value).ToList();
                        progDataToUpload.Add(firstAddrInSection, data);
                    }
                }
            }


            return progDataToUpload;
        }
    }
}
