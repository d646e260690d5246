/*
 * Builds and parses framed hoist telegrams. CreateMessage writes STX, telegram type, source,
 * destination, the data bytes, an XOR checksum and ETX, then doubles every later STX byte. Parse
 * reads the type and addresses from bytes 1 to 3, then either builds a TokenMessage itself or
 * passes the list to MessageParser. Assigning MessageBytes stores the buffer and checks its
 * checksum. MessageType reads from that buffer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist;

[DataContract]
public abstract class Message
{
    /// <summary>
    /// Raw telegram buffer; the parameterless constructor leaves it null, so it must be set through
    /// MessageBytes before ToString or CreateMessage use it.
    /// </summary>
    private List<byte> messageBytes;

    /// <summary>
    /// MessageType reads its code here, the second byte after the four header bytes.
    /// </summary>
    private const int MessageTypeIndex = 5;

    protected Message(DestinationAddress destinationAddress, SourceAddress sourceAddress)
    {
        DestinationAddress = destinationAddress;
        SourceAddress = sourceAddress;
        messageBytes = new List<byte>();
    }

    protected Message()
    {
    }

    public TelegramType TelegramType { get; protected set; }

    public IReadOnlyList<byte> MessageBytes
    {
        get => messageBytes.AsReadOnly();
        internal set
        {
            // A List<byte> argument is kept as the same instance, not copied, so the caller's
            // later changes show through; the check then throws ArgumentException on a checksum
            // mismatch or on fewer than two bytes.
            messageBytes = value as List<byte> ?? value.ToList();
            CheckCrc();
        }
    }

    public MessageType MessageType
    {
        get
        {
            // MPC telegrams carry a two-byte type code at offsets 5 and 6, read by BitConverter in
            // the machine's byte order; other telegrams use the single byte at offset 5.
            if ((TelegramType == TelegramType.MpcRequest) || (TelegramType == TelegramType.MpcResponse))
            {
                return (MessageType)BitConverter.ToUInt16(MessageBytes.ToList().GetRange(MessageTypeIndex, 2).ToArray(), 0);
            }
            return (MessageType)MessageBytes.ElementAt(MessageTypeIndex);
        }
    }

    public DestinationAddress DestinationAddress
    {
        get;
        protected set;
    }

    public SourceAddress SourceAddress
    {
        get;
        protected set;
    }

    public IReadOnlyCollection<byte> DataBytes
    {
        get;
        protected set;
    }

    public static Message Parse(IEnumerable<byte> messageBytes)
    {
        try
        {
            // Any failure below, including an index error on input shorter than four bytes, is
            // wrapped in MessageParserException by the catch.
            var messageBytesList = messageBytes as List<byte> ?? messageBytes.ToList();
            TelegramType telegramType = (TelegramType)messageBytesList[1];
            SourceAddress sourceAddress = (SourceAddress)messageBytesList[2];
            DestinationAddress destinationAddress = (DestinationAddress)messageBytesList[3];

            switch (telegramType)
            {
                case TelegramType.Pass_Token:
                    {
                        return new TokenMessage(destinationAddress, sourceAddress)
                        {
                            MessageBytes = messageBytesList
                        };
                    }
                case TelegramType.Response:
                    return HoistParser.MessageParser.ResponseTelegram(messageBytesList, false);
                case TelegramType.Normal:
                    return HoistParser.MessageParser.NormalTelegram(messageBytesList, false);
                case TelegramType.Debug:
                    return HoistParser.MessageParser.CreateDebugMessage(messageBytesList);
                case TelegramType.Restart:
                    return HoistParser.MessageParser.CreateSystemMessage(messageBytesList);
                case TelegramType.Status:
                    return HoistParser.MessageParser.CreateStatusMessage(messageBytesList);
                case TelegramType.WriteProgramMessage:
                    return HoistParser.MessageParser.CreateWriteProgramMessage(messageBytesList);
                case TelegramType.WriteProgramResponse:
                    return HoistParser.MessageParser.CreateWriteProgramResponseMessage(messageBytesList);
                case TelegramType.MpcRequest:
                    return HoistParser.MessageParser.NormalTelegram(messageBytesList, true);
                case TelegramType.MpcResponse:
                    return HoistParser.MessageParser.ResponseTelegram(messageBytesList, true);
                case TelegramType.ScRequest:
                    return HoistParser.MessageParser.NormalTelegram(messageBytesList, true);
                case TelegramType.ScResponse:
                    return HoistParser.MessageParser.ResponseTelegram(messageBytesList, true);
                // Casting an unknown byte to TelegramType does not throw, so undefined values end
                // up here.
                default:
                    throw new InvalidEnumArgumentException(nameof(telegramType), (byte)telegramType, typeof(TelegramType));
            }
        }
        catch (Exception e)
        {
            throw new MessageParserException(e);
        }
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (var b in messageBytes)
        {
            // Each byte appears as two hex digits in angle brackets, followed by the runtime type
            // name, for example <02><01> TokenMessage.
            stringBuilder.AppendFormat($"<{b:X2}>");
        }

        return stringBuilder + " " + GetType().Name;
    }

    protected void CreateMessage()
    {
        messageBytes.Clear();
        messageBytes.Add((byte)HeaderBytes.STX);
        messageBytes.Add((byte)TelegramType);
        messageBytes.Add((byte)SourceAddress);
        messageBytes.Add((byte)DestinationAddress);
        if (DataBytes != null)
        {
            messageBytes.AddRange(DataBytes);
        }

        // The checksum covers everything added so far except STX, so it must come before ETX is
        // appended and before stuffing.
        messageBytes.Add(CalculateCrc(messageBytes));
        messageBytes.Add((byte)HeaderBytes.ETX);
        StuffMessage();
    }

    private byte CalculateCrc(IList<byte> message)
    {
        // XOR of every byte from index 1, seeded with 0xAA; for type 0x01, source 0x02,
        // destination 0x03 and no data, 0xAA^0x01=0xAB, ^0x02=0xA9, ^0x03=0xAA.
        byte crc = 0xAA;
        for (var i = 1; i < message.Count; i++)
        {
            crc ^= message[i];
        }

        return crc;
    }

    private void CheckCrc()
    {
        // Treats the last two bytes as checksum and ETX and recomputes over the rest, so the
        // checksum is expected second to last.
        byte calculatedCrc = CalculateCrc(messageBytes.GetRange(0, messageBytes.Count - 2));
        byte messageCrc = messageBytes[messageBytes.Count - 2];

        if (calculatedCrc != messageCrc)
            throw new ArgumentException("Checksum check failed, calculated is " + calculatedCrc + " but message crc is " + messageCrc);
    }

    private void StuffMessage()
    {
        for (var i = 1; i < messageBytes.Count; i++)
        {
            if (messageBytes[i] == (byte)HeaderBytes.STX)
            {
                // The inserted copy pushes the original to i+1, and the extra increment skips it,
                // so each STX after index 0 becomes a pair and is not doubled again.
                messageBytes.Insert(i, (byte)HeaderBytes.STX);
                i++;
            }
        }
    }
}
