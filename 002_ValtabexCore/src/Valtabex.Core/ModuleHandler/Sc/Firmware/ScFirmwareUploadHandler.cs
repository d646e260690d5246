/*
 * Uploads a firmware image to the simple controller as a series of WriteProgramMessage telegrams.
 * The link is held exclusively for the whole transfer. Upload acquires access and releases it in a
 * finally block. Meanwhile TransferFirmware pads the image with 0xFF to a multiple of 256 bytes
 * and cuts it into chunks of at most 2304 bytes. It sends the chunks in order with rising start
 * addresses and reports a percentage after each acknowledged chunk.
 */
using System.Linq;
using Valtabex.Core.Exceptions.FirmwareUpload;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpcSc;
using Valtabex.Message.Link;

using System.Collections.Generic;


namespace Valtabex.Core.ModuleHandler.Sc.Firmware
{
  /// <summary>
  /// Sc firmware upload handler.
  /// </summary>
  public static class ScFirmwareUploadHandler
  {
    
    private const byte PaddingByte = 0xFF;
    private const int ProgramMemoryDataBlock = 256;
    private const int MaximumNumberOfProgramDataBytesInMessage = 2304;

    /// <summary>
    /// Upload the provided firmware to the Sc module accessible through the link.
    /// </summary>
    /// <param name="firmware">Firmware to be uploaded.</param>
    /// <param name="link">Link used to communicate with the Sc module.</param>
    /// <param name="progressEventHandler">Event launched upon firmware chunk upload.</param>
    public static void Upload(byte[] firmware, ILink link, UploadProgressEventHandler progressEventHandler)
    {
      try
      {
        // Acquiring sits inside the try, so the release in finally runs even if acquiring or the
        // transfer throws.
        link.AcquireExclusiveAcess();
        TransferFirmware(link, firmware, progressEventHandler);
      }
      finally
      {
        link.ReleaseExclusiveAccess();
      }
    }

    private static void TransferFirmware(ILink link, byte[] firmware, UploadProgressEventHandler progressEventHandler)
    {
      var bytes = firmware.ToList();
      var totalSize = bytes.Count;
      var uploadedSize = 0;

      // The whole image is a single block with key 0, so the loop below runs once.
      var binaryFileData = new Dictionary<int, List<byte>>
            {
                { 0, bytes }
            };

      foreach(KeyValuePair<int, List<byte>> kvp in binaryFileData)
      {
        _ = kvp.Key;
        var data = kvp.Value;

        // add padding
        if (data.Count % ProgramMemoryDataBlock > 0)
        {
          // Example: 1000 bytes leaves 1000 % 256 = 232, so 24 bytes of 0xFF are added, giving
          // 1024.
          var paddingsBytesNeeded = ProgramMemoryDataBlock - (data.Count % ProgramMemoryDataBlock);
          for (int i = 0; i < paddingsBytesNeeded; i++)
          {
            data.Add(PaddingByte);
          }

          System.Diagnostics.Trace.WriteLine($"Padding {paddingsBytesNeeded} bytes");
        }

        // determine number of chunks
        var chunks = data.Count / MaximumNumberOfProgramDataBytesInMessage;
        // Rounds up. A padded 5120-byte image gives 5120 / 2304 = 2 full chunks, plus 1 for the
        // 512-byte remainder, so 3 chunks.
        chunks += data.Count % MaximumNumberOfProgramDataBytesInMessage > 0
                      ? 1
                      : 0;
        System.Diagnostics.Trace.WriteLine($"Number of chunks: {chunks}");

        // transfer chunks
        var chunkStartAddr = 0;
        for (var i = 0; i < chunks; i++)
        {

          // Only the last chunk can be short. In the 5120-byte case, chunk 3 starts at 4608 and
          // takes 5120 - 4608 = 512 bytes.
          var chunkSize = (i + 1) * MaximumNumberOfProgramDataBytesInMessage > data.Count
                            ? data.Count - (i * MaximumNumberOfProgramDataBytesInMessage)
                            : MaximumNumberOfProgramDataBytesInMessage;

          var chunk = data.GetRange(i * MaximumNumberOfProgramDataBytesInMessage, chunkSize);

          System.Diagnostics.Trace.WriteLine($"{i + 1} of {chunks}. chunkStartAddr: {chunkStartAddr}");
          var telegram = new WriteProgramMessage(
            DestinationAddress.SimpleController,
            chunkStartAddr,
            chunk,
            ProtocolArea.AREA_MPC_FW);
          // Any result other than success stops the upload with a chunk CRC exception, and no
          // later chunk is sent.
          var response = link.Send(telegram) as WriteProgramResponse;
          if (response.Result != WriteProgramResult.WriteProgramResultSuccess)
          {
            throw new ReceivedFirmwareChunkCRCException(telegram.DestinationAddress);
          }

          // The next chunk's start address is the running byte offset, so consecutive chunks are
          // contiguous.
          chunkStartAddr += chunk.Count;
          uploadedSize += chunk.Count;

          // Rounded to two decimals. For a 4608-byte image, which needs no padding, the first
          // chunk reports 2304 / 4608 * 100 = 50.
          var percentageDone = System.Math.Round((double)uploadedSize / totalSize * 100, 2);
          progressEventHandler?.Invoke(percentageDone);
        }
      }
    }
  }
}
