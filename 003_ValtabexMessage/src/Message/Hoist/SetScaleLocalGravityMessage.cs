/*
 * Carries a local gravity value as a float in a normal telegram for MessageType.SetLocalGravity.
 * Received payloads are decoded with GetFloat, and outgoing ones are built with AddFloat. A double
 * overload narrows its argument to float and hands it to the float constructor, so both send paths
 * share a single encoding step and a single CreateMessage call.
 */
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
    public class SetScaleLocalGravityMessage : Message
    {
        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetScaleLocalGravityMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast gives null when dataBytes is not a List<byte>, and the parser below
            // receives that null.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // Only the float is read, and Gravity keeps whatever the bytes decode to, with no
            // range check.
            Gravity = parser.GetFloat();
        }

        /// <summary>
        /// The cast rounds to the nearest single-precision value, so 0.1 becomes 0.100000001490116,
        /// and a double beyond float range becomes infinity.
        /// </summary>
        public SetScaleLocalGravityMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            double gravity) : this(destinationAddress, sourceAddress, (float)gravity )
        { }



        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetScaleLocalGravityMessage(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    float gravity) : base(destinationAddress, sourceAddress)
        {
            Gravity = gravity;
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetLocalGravity);
            // The float is the whole payload, matching the single GetFloat on the parse side.
            dataCreator.AddFloat(Gravity);
            DataBytes = dataCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }
        public float Gravity { get; }

        public override string ToString()
        {
            return $"{base.ToString()} Gravity: {Gravity}";
        }
    }
}
