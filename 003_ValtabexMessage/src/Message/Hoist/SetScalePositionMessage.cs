using System.Collections.Generic;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    /// <summary>
    /// Carries one ScalePosition as a single byte in a normal telegram for
    /// MessageType.SetScalePosition. The parse constructor reads that byte and casts it to the
    /// enum. Of the two send constructors, the byte overload casts its argument and passes it to
    /// the enum overload. Only the enum overload fills DataBytes and calls CreateMessage.
    /// </summary>
    public class SetScalePositionMessage : Message
    {
        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetScalePositionMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast leaves DataBytes null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // The byte becomes a ScalePosition without checking that the value names a member.
            Position = (ScalePosition)parser.GetByte();
        }

        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="position"></param>
        public SetScalePositionMessage(DestinationAddress destinationAddress,
                                        SourceAddress sourceAddress,
                                        byte position) : this(destinationAddress, sourceAddress, (ScalePosition)position)
        {
        }

        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetScalePositionMessage(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    ScalePosition position) : base(destinationAddress, sourceAddress)
        {
            // Both send paths end up here; a byte given to the other overload was cast unchecked,
            // so any value from 0 to 255 arrives as a ScalePosition.
            Position = position;
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetScalePosition);
            // The enum is cast back to a single byte, so a round trip through the parse
            // constructor only reproduces values that fit in one byte.
            dataCreator.AddByte((byte)Position);
            DataBytes = dataCreator.DataBytes;
            // CreateMessage runs only after the payload and telegram type are both set.
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }

        public ScalePosition Position { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Position: {Position}";
        }
    }
}
