/*
 * Reads and writes Wi-Fi configuration strings on a module over an ILink as a series of numbered
 * chunks, one request and one response per chunk. Read asks for chunk after chunk, takes the total
 * chunk count from each response and joins the nonzero payload bytes before decoding them as
 * UTF-8. Write checks the value's encoded length, splits it on UTF-8 character boundaries, sends
 * each chunk and checks the number, quantity and result code that each reply echoes. It then reads
 * the value back through the matching GET type and repeats the whole write up to three times.
 * Response types are found by building a type name from the message type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Valtabex.Core.Exceptions.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Link;

namespace Valtabex.Core.ModuleHandler.Mpc.WiFi
{
  public static class MpcWiFiConfigurationStringHandler
  {
    /// <summary>
    /// Offsets into a response's DataBytes: index 3 holds the chunk number and index 4 the chunk
    /// count. From index 5 comes either the string payload (read) or a single result code (write).
    /// </summary>
    private const int NumberBytePosition = 3;
    private const int QuantityBytePosition = 4;
    private const int StringOrResultStartPosition = 5;
    private const int MaxByteCountInMessage = 21;
    private const int NumberOfAttempts = 3;
    /// <summary>
    /// Fixed "en-US" casing rules without user overrides, so the title-casing in GetResponseType
    /// does not depend on the machine's culture.
    /// </summary>
    private static TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;

    public static int GetMaxEncodedEAPUsernameLength()
    {
      return GetMaxLength(MessageType.MPC_MESSAGE_SET_WIFI_EAP_USERNAME);
    }

    public static int GetMaxEncodedEAPPasswordLength()
    {
      return GetMaxLength(MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD);
    }

    public static int GetMaxEncodedHostURLLength()
    {
      return GetMaxLength(MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME);
    }

    public static int GetMaxEncodedWPAPSKLength()
    {
      return GetMaxLength(MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK);
    }

    public static int MaxEncodedAPSSIDLength()
    {
      return GetMaxLength(MessageType.MPC_MESSAGE_SET_WIFI_SSID);
    }

    public static int MaxEncodedNtpHostLength()
    {
      return GetMaxLength(MessageType.MPC_MESSAGE_SET_WIFI_NTP_HOST);
    }

    public static string Read(MessageType stringType, DestinationAddress address, ILink link)
    {
      var result = new List<byte>();
      byte number = 0;
      // Starting at 0 of 1 makes the loop run at least once. The first response then supplies the
      // real chunk count, for example 3, so chunks 1, 2 and 3 are requested.
      byte quantity = 1;

      var responseType = GetResponseType(stringType);

      while (number < quantity)
      {
        number += 1;
        var message = new MpcWiFiConfigurationStringMessage(address, stringType, number, 128);
        message.SetResponse(responseType);

        var response = link.Send(message);

        // The loop advances by the number the device echoes. The mismatch check below runs only
        // after that chunk's bytes are already in the result.
        number = GetNumberByte(response);
        quantity = GetQuantityByte(response);

        result.AddRange(GetStringBytes(response));

        if (message.Number != number)
        {
          throw new ValueReadException(stringType, message.Number, number);
        }
      }

      return Encoding.UTF8.GetString(result.ToArray()).Trim('\0');
    }

    public static void Write(MessageType stringType, string value, DestinationAddress address, ILink link)
    {
      for (int i = 0; i < NumberOfAttempts; i++)
      {
        AttemptWriting(stringType, value, address, link);

        // Verifies the write by reading it back. stringType must be a SET type whose _GET_
        // counterpart exists in MessageType, or Enum.Parse throws.
        if (Read(
          (MessageType)Enum.Parse(typeof(MessageType), stringType.ToString().Replace("_SET_", "_GET_")), 
          address, 
          link).Equals(value))
        {
          return;
        }
      }

      // Reached only after three read-backs that differed. Exceptions thrown inside AttemptWriting
      // are not caught, so they end the retries at once.
      throw new ValueWriteException(stringType, value);
    }

    /// <summary>
    /// Appends a 0 terminator to the caller's list unless one is already last, so an empty value
    /// becomes the single chunk [0]. For example, 45 bytes plus the terminator are 46, which split
    /// into chunks of 21, 21 and 4.
    /// </summary>
    private static List<byte[]> SplitBytesIntoWriteChunks(List<byte> bytes)
    {
      if (bytes.Count == 0 || bytes.Last() != 0)
      {
        bytes.Add(0);
      }

      var chunks = new List<byte[]>();

      var offset = 0;

      while (bytes.Count > offset)
      {
        var size = Math.Min(MaxByteCountInMessage, bytes.Count - offset);

        // Shrinks the chunk while the byte at the cut is a UTF-8 continuation byte (10xxxxxx). If
        // a two-byte character sits at indices 20 and 21, the size drops to 20 and the whole
        // character goes to the next chunk.
        while (offset + size < bytes.Count && (bytes[offset + size] & 0xC0) == 0x80)
        {
          size--;
        }

        chunks.Add(
          bytes.Skip(offset)
          .Take(size)
          .ToArray());
        offset += size;
      }

      return chunks;
    }

    private static void AttemptWriting(MessageType stringType, string value, DestinationAddress address, ILink link)
    {
      var chunks = SplitBytesIntoWriteChunks(EncodeAndCheckLength(stringType, value));

      byte number = 1;

      foreach (var chunkBytes in chunks)
      {
        var responseType = GetResponseType(stringType);

        // Each chunk ends on a character boundary, so decoding it back to a string loses nothing.
        // The terminator travels as '\0'.
        var message = new MpcWiFiConfigurationStringMessage(
          address,
          stringType,
          number,
          (byte)chunks.Count,
          Encoding.UTF8.GetString(chunkBytes));
        message.SetResponse(responseType);

        var response = link.Send(message);

        if (message.Number != GetNumberByte(response) || message.Quantity != GetQuantityByte(response))
        {
          throw new ValueWriteException(stringType, message.Number, GetNumberByte(response), message.Quantity, GetQuantityByte(response));
        }

        // Only the last chunk must report SET_STRING_COMPLETED; every earlier chunk must report
        // SET_STRING_CONFIRMED.
        if (message.Number == message.Quantity)
        {
          if (GmProtocolSetStringChunksResultType.SET_STRING_COMPLETED != GetResult(response))
          {
            throw new ValueWriteException(stringType, GmProtocolSetStringChunksResultType.SET_STRING_COMPLETED, GetResult(response));
          }
        }
        else
        {
          if (GmProtocolSetStringChunksResultType.SET_STRING_CONFIRMED != GetResult(response))
          {
            throw new ValueWriteException(stringType, GmProtocolSetStringChunksResultType.SET_STRING_CONFIRMED, GetResult(response));
          }
        }

        number += 1;
      }
    }

    private static List<byte> EncodeAndCheckLength(MessageType stringType, string value)
    {
      var encodedBytes = Encoding.UTF8.GetBytes(value).ToList();

      // The limit counts encoded bytes, not characters, and leaves out the terminator. For an SSID
      // limited to 31 bytes, 16 two-byte characters (32 bytes) are rejected.
      if (encodedBytes.Count > GetMaxLength(stringType))
      {
        throw new ArgumentOutOfRangeException($"Cannot write the {stringType} associated string. Number of bytes reserved for this value is " +
          $"{GetMaxLength(stringType)}. Length of the encoded provided string is {encodedBytes.Count}");
      }

      return encodedBytes;
    }

    /// <summary>
    /// Only SET message types are mapped, which is why the public length getters pass SET types. A
    /// GET type falls to the default and throws.
    /// </summary>
    private static int GetMaxLength(MessageType stringType)
    {
      switch (stringType)
      {
        case MessageType.MPC_MESSAGE_SET_WIFI_EAP_USERNAME:
        case MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME:
        case MessageType.MPC_MESSAGE_SET_WIFI_NTP_HOST:
        case MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID:
          return 63;
        case MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD:
          return 127;
        case MessageType.MPC_MESSAGE_SET_WIFI_PRIVATE_KEY_PASSWORD:
        case MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK:
          return 81;
        case MessageType.MPC_MESSAGE_SET_WIFI_SSID:
        // case GM_PROTOCOL_SET_1_STRING_MAIL_USERNAME: no such string in this protocol version
        // case GM_PROTOCOL_SET_1_STRING_MAIL_PASSWORD: no such string in this protocol version
          return 31;
        default:
          throw new Exception("Not supported MessageType");
      }
    }

    private static Type GetResponseType(MessageType messageType)
    {
      var typeName = string.Empty;

      // Substring(12) removes "MPC_MESSAGE_". For example, MPC_MESSAGE_SET_WIFI_SSID becomes "Set
      // Wifi Ssid", and joining the words gives "SetWifiSsid", so the result is
      // Valtabex.Message.Hoist.Mpc.SetWifiSsidResponse.
      var strings = textInfo.ToTitleCase(messageType.ToString().Substring(12).Replace('_', ' ').ToLower()).Split(' ').ToList();

      foreach (var str in strings)
      {
        typeName += str;
      }

      typeName = $"Valtabex.Message.Hoist.Mpc.{typeName}Response, Valtabex.Message";

      return Type.GetType(typeName);
    }

    private static byte GetNumberByte(Message.Hoist.Message message)
    {
      return message.DataBytes.ToArray()[NumberBytePosition];
    }

    private static byte GetQuantityByte(Message.Hoist.Message message)
    {
      return message.DataBytes.ToArray()[QuantityBytePosition];
    }

    private static byte[] GetStringBytes(Message.Hoist.Message message)
    {
      // Every zero byte is dropped, including bytes between characters, so padding never reaches
      // the decoded string.
      return message.DataBytes.Skip(StringOrResultStartPosition).Where(x => x != 0).ToArray();
    }

    private static GmProtocolSetStringChunksResultType GetResult(Message.Hoist.Message message)
    {
      return (GmProtocolSetStringChunksResultType)message.DataBytes.ElementAt(StringOrResultStartPosition);
    }
  }
}
