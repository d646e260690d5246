/*
 * Builds the module setup request, which sends one unsigned double word, ModuleMask, and expects a
 * ModuleSetupResponse, with 3 attempts and 1000 ms. The mask constructor encodes the mask and
 * calls CreateMessage. The obsolete overload chains to it and then sets SourceAddress. The
 * byte-list constructor reads the mask from received data without rebuilding the frame.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class ModuleSetupMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(ModuleSetupResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address " +
                  "parameter instead.")]
        public ModuleSetupMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint moduleMask)
            : this(destinationAddress, moduleMask)
        {
            SourceAddress = sourceAddress;
        }

        public ModuleSetupMessage(DestinationAddress destinationAddress, uint moduleMask)
            : base(destinationAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_MODULE_SETUP);

            // The mask is written whole as one unsigned 32-bit value, and this class gives no
            // meaning to individual bits.
            creator.AddDoubleWord(moduleMask);
            ModuleMask = moduleMask;

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public ModuleSetupMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            // The mask is the first and only data value, matching the order used when writing it.
            ModuleMask = consumer.GetDoubleWord();
        }

        public uint ModuleMask { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, ModuleMask: {ModuleMask}";
        }
    }
}
