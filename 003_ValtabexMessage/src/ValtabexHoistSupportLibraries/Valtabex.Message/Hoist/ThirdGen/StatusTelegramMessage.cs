/*
 * Builds and parses Status telegrams, which take their message type from a ModuleState rather than
 * a fixed MESS_ constant. The building constructor appends Version as a word and Reserved2 and
 * Reserved3 as double words, 2 + 4 + 4 = 10 bytes of fields. A one-byte DataBytes is the bare
 * status request, so the parsing constructor decodes fields only when more than one byte has
 * arrived. DefaultResponse is this same class, with a DefaultAttempts of 3 and a DefaultTimeMs of
 * 500. Overloads taking a source call SetSource after the chained constructor has built the
 * message.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using Enums;
    using System;
    using System.Collections.Generic;
    using HoistParser;
    using static System.String;

    public class StatusTelegramMessage : RequestMessage
    {
        /// <summary>
        /// These are the defaults for the optional parameters: Firmware as the module state and 0
        /// for both reserved double words.
        /// </summary>
        private const ModuleState ReservedModuleState = ModuleState.Firmware;
        private const uint ReservedDoubleWordValue = 0;

        #region Constructors
        protected override int DefaultAttempts { get { return 3; } }

        protected override int DefaultTimeMs { get { return 500; } }

        protected override Type DefaultResponse { get { return typeof(StatusTelegramMessage); } }

        public StatusTelegramMessage(DestinationAddress destination)
            : base(destination)
        {
            // A single-byte array stands for a status request with no fields, and CreateMessage
            // still runs on it.
            DataBytes = new byte[1];
            TelegramType = TelegramType.Status;
            CreateMessage();
        }

        public StatusTelegramMessage(DestinationAddress destination, ushort version, ModuleState state = ReservedModuleState, uint reserved2 = ReservedDoubleWordValue, uint reserved3 = ReservedDoubleWordValue)
            : base(destination)
        {
            // Telegram
            {
                TelegramType = TelegramType.Status;

                State = state;
                // State is passed as the message type, so the module state chosen by the caller,
                // not a fixed constant, selects the type of this telegram.
                var dataArrayCreator = new DataArrayCreator((MessageType)State);

                // Version
                Version = version;
                dataArrayCreator.AddWord(Version);

                // Reserved2
                Reserved2 = reserved2;
                dataArrayCreator.AddDoubleWord(Reserved2);

                // Reserved3
                Reserved3 = reserved3;
                dataArrayCreator.AddDoubleWord(Reserved3);

                DataBytes = dataArrayCreator.DataBytes;
                CreateMessage();
            }
        }

        /// <summary>
        /// These literal defaults equal ReservedModuleState and ReservedDoubleWordValue, so a
        /// change to either constant must also be made here.
        /// </summary>
        public StatusTelegramMessage(DestinationAddress destination, SourceAddress sourceAddress,
            ushort version, ModuleState state = ModuleState.Firmware, uint reserved2 = 0, uint reserved3 = 0)
            : this(destination, version, state, reserved2, reserved3)
        {
            SetSource(sourceAddress); 
        }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public StatusTelegramMessage(DestinationAddress destination, SourceAddress sourceAddress)
            : this(destination)
        {
            SetSource(sourceAddress);
        }

        public StatusTelegramMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            // Telegram
            {
                TelegramType = TelegramType.Status;
                DataBytes = dataBytes as List<byte>;

                // get dataAttribute (a status request has none, only its length byte 0)
                if (DataBytes.Count > 1)
                {
                    // Decoding starts at index 1, past the leading byte, and reads State, Version,
                    // Reserved2 and Reserved3 in build order. With a Count of 1 this block is
                    // skipped and all four keep their default values, for example 0 for Version.
                    var consumer = new DataArrayConsumer(DataBytes, 1);
                    State = (ModuleState)consumer.GetByte();
                    Version = consumer.GetWord();
                    Reserved2 = consumer.GetDoubleWord();
                    Reserved3 = consumer.GetDoubleWord();
                }

                // SetSource runs last, after any decoding.
                SetSource(sourceAddress);
            }
        }
        #endregion

        // They are read-only, because the creator creates the byte array, and this class shouldn't have any setters
        public ModuleState State { get; }
        public ushort Version { get; }
        public uint Reserved2 { get; }
        public uint Reserved3 { get; }

        public override string ToString()
        {
            // State is printed under the label Reserved 1.
            return Format("{0}, Reserved 1: {1}, Version: {2}, Reserved 2: {3}, Reserved 3: {4}",
                base.ToString(), State, Version, Reserved2, Reserved3);
        }
    }
}
