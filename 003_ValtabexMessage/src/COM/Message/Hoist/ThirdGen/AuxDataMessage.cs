/*
 * Carries two 16-bit words, an aux state and a current, in a normal telegram. One constructor
 * encodes them with DataArrayCreator under the MESS_AUX_DATA type and builds the message. The
 * other decodes them from received data bytes in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen;

public class AuxDataMessage : Message
{
    public AuxDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort auxState, ushort current)
        : base(destinationAddress, sourceAddress)
    {
        DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MESS_AUX_DATA);
        dataArrayCreator.AddWord(auxState);
        AuxState = auxState;
        dataArrayCreator.AddWord(current);
        Current = current;
        DataBytes = dataArrayCreator.DataBytes;
        TelegramType = TelegramType.Normal;
        CreateMessage();
    }

    /// <summary>
    /// Used for received data; unlike the other constructor, it does not call CreateMessage.
    /// </summary>
    public AuxDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
        : base(destinationAddress, sourceAddress)
    {
        TelegramType = TelegramType.Normal;
        DataBytes = dataBytes as List<byte>;
        DataArrayConsumer dataArrayCreator = new DataArrayConsumer(DataBytes, TelegramType.Normal);
        // Words come out in the order they were written: aux state first, then current.
        AuxState = dataArrayCreator.GetWord();
        Current = dataArrayCreator.GetWord();
    }

    public ushort AuxState { get; private set; }

    public ushort Current { get; private set; }
    public override string ToString()
    {
        return string.Format("{0}, AuxState: {1}, Current: {2}", base.ToString(), AuxState, Current);
    }
}
