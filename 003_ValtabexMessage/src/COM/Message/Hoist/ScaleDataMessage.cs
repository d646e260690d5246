using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist;

/// <summary>
/// A telegram whose data carries the scale's own check byte after the payload: an 8-bit CRC
/// (polynomial 0x07, initial value 0) over the message type and data. The length byte includes it.
/// </summary>
public abstract class ScaleDataMessage : Message
{
    private const byte Polynomial = 0x07;

    protected ScaleDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
        : base(destinationAddress, sourceAddress)
    {
    }

    protected ScaleDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
        : base(destinationAddress, sourceAddress)
    {
        var data = dataBytes.ToList();
        var payload = data.GetRange(1, data[0] - 1);
        if (ScaleDataCrc(payload) != data[data[0]])
        {
            throw new ArgumentException("Scale data check failed");
        }
    }

    protected IReadOnlyCollection<byte> AppendScaleDataCrc(IReadOnlyCollection<byte> dataBytes)
    {
        var data = dataBytes.ToList();
        data.Add(ScaleDataCrc(data.Skip(1)));
        data[0]++;
        return data.AsReadOnly();
    }

    private static byte ScaleDataCrc(IEnumerable<byte> bytes)
    {
        byte crc = 0;
        foreach (var b in bytes)
        {
            crc ^= b;
            for (var i = 0; i < 8; i++)
            {
                crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ Polynomial : crc << 1);
            }
        }

        return crc;
    }
}
