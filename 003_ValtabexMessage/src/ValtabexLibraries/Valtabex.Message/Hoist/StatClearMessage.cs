/*
 * Builds or parses the stat clear request, whose NormalStatClear payload holds one Function byte.
 * The building constructor appends that byte and calls CreateMessage. The parsing constructor
 * reads the byte back from the received data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StatClearMessage : Message
    {
        public StatClearMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte function) : base(destinationAddress, sourceAddress)
        {
            var dc = new DataArrayCreator(MessageType.NormalStatClear);
            dc.AddByte(function);
            Function = function;
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public StatClearMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            // Function is the only field, matching the single AddByte in the building constructor.
            // Any extra received bytes are ignored.
            Function = dc.GetByte();
        }

        public byte Function { get; private set; }


        public override string ToString()
        {
            return string.Format("{0}, Function: {1}", base.ToString(), Function);
        }
    }
}
