/*
 * Builds or parses the status telegram, which reports a module state, a version word and two
 * reserved 32-bit values. The full constructor hands the state to DataArrayCreator, then appends
 * the version and both reserved values. A second constructor sends only a one-byte payload. The
 * third constructor reads state, version and the reserved values back from received data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StatusTelegramMessage : Message
    {
        /// <summary>
        /// Defaults for the optional parameters, so a caller may pass only a version.
        /// </summary>
        private const ModuleState ReservedModuleState = ModuleState.Normal;
        private const uint ReservedDoubleWordValue = 0;

        public StatusTelegramMessage(DestinationAddress destination, SourceAddress sourceAddress, ushort version,
            ModuleState state = ReservedModuleState, uint reserved2 = ReservedDoubleWordValue,
            uint reserved3 = ReservedDoubleWordValue) : base(destination, sourceAddress)
        {
            TelegramType = TelegramType.Status;
            State = state;

            // The state is not added with AddByte but is handed to the creator cast to
            // MessageType. The parsing constructor reads it back with GetByte before Version.
            var dc = new DataArrayCreator((MessageType)State);
            Version = version;
            dc.AddWord(Version);
            Reserved2 = reserved2;
            dc.AddDoubleWord(Reserved2);
            Reserved3 = reserved3;
            dc.AddDoubleWord(Reserved3);
            DataBytes = dc.DataBytes;

            CreateMessage();
        }

        public StatusTelegramMessage(DestinationAddress destination, SourceAddress sourceAddress) :
            base(destination, sourceAddress)
        {
            // No property is assigned here, so State, Version and both reserved values keep their
            // default values.
            DataBytes = new byte[1];
            TelegramType = TelegramType.Status;
            CreateMessage();
        }

        public StatusTelegramMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Status;

            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, 1);

            State = (ModuleState)dc.GetByte();
            Version = dc.GetWord();
            Reserved2 = dc.GetDoubleWord();
            Reserved3 = dc.GetDoubleWord();
        }

        public ModuleState State { get; }

        public ushort Version { get; }

        public uint Reserved2 { get; }

        public uint Reserved3 { get; }

        public override string ToString()
        {
            // State is printed under the label "Reserved 1".
            return string.Format("{0}, Reserved 1: {1}, Version: {2}, Reserved 2: {3}, Reserved 3: {4}", base.ToString(), State, Version, Reserved2, Reserved3);
        }
    }
}
