/*
 * Builds and parses the MESS_STAT_CLEAR request, a Normal RequestMessage whose only field is a
 * Function byte. Its DefaultResponse is StatClearResponse, with a DefaultAttempts of 3 and a
 * DefaultTimeMs of 1000. The building constructor writes the byte and calls CreateMessage. The
 * obsolete overload chains to it and sets SourceAddress afterwards, and the parsing constructor
 * reads the byte back.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using Enums;
    using System;
    using System.Collections.Generic;
    using HoistParser;
    using static System.String;

    public class StatClearMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }

        protected override int DefaultTimeMs { get { return 1000; } }

        protected override Type DefaultResponse { get { return typeof(StatClearResponse); } }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public StatClearMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte function)
            : this(destinationAddress, function)
        {
            // The chained constructor has already run CreateMessage by the time SourceAddress is
            // set here.
            SourceAddress = sourceAddress;
        }

        public StatClearMessage(DestinationAddress destinationAddress, byte function)
            : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STAT_CLEAR);
            dataArrayCreator.AddByte(function);
            Function = function;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public StatClearMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);
            // Only the first field byte is read, as Function.
            Function = consumer.GetByte();
        }

        public byte Function { get; private set; }

        public override string ToString()
        {
            return Format("{0}, Function: {1}", base.ToString(), Function);
        }
    }
}
