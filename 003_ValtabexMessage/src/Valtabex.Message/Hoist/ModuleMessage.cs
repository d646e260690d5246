/*
 * Represents a module telegram carrying one double word module mask. The sending constructor
 * writes the mask under MessageType.Module and calls CreateMessage; the receiving constructor
 * reads it back from the given bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class ModuleMessage : Message
    {
        public ModuleMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint moduleMask) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.Module);

            // The mask is carried as one unsigned value and is not split into bits here.
            creator.AddDoubleWord(moduleMask);
            ModuleMask = moduleMask;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public ModuleMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            ModuleMask = consumer.GetDoubleWord();
        }


        /// <summary>
        /// ModuleMask
        /// </summary>
        public uint ModuleMask { get; private set; }


        public override string ToString()
        {
            // The mask is formatted in decimal by the interpolation, so a mask of 5 shows as
            // ModuleMask: 5.
            return $"{base.ToString()}, ModuleMask: {ModuleMask}";
        }
    }
}
