/*
 * Builds and parses the slave sync telegram, a Normal telegram whose only field, after the
 * MESS_SLAVE_SYNC type given to DataArrayCreator, is one CalState byte. The building constructor
 * fills DataBytes and then calls CreateMessage. The parsing constructor reads that byte back with
 * a DataArrayConsumer.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System;
    using System.Collections.Generic;
    using Enums;
    using HoistParser;
    using static System.String;

    public class SlaveSyncMessage : Message
    {
        public SlaveSyncMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, byte calState)
            : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SLAVE_SYNC);
            dataArrayCreator.AddByte(calState);
            CalState = calState;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SlaveSyncMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);
            // Only one byte is read, and any further payload bytes are ignored.
            CalState = consumer.GetByte();
        }

        /// <summary>
        /// The private setter means CalState changes only in the constructors.
        /// </summary>
        public byte CalState { get; private set; }

        public override string ToString()
        {
            return Format("{0}, CalState: {1}", base.ToString(), CalState);
        }
    }
}
