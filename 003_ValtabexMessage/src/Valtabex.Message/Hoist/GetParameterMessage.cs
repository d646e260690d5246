/*
 * Builds or parses a get-parameter request whose payload is an address byte followed by a
 * parameter-set byte. The first constructor writes those two bytes after the GetParameter message
 * type through DataArrayCreator and finishes the telegram with CreateMessage. The second reads
 * them back from received bytes with DataArrayConsumer and does not call CreateMessage.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetParameterMessage : Message
    {
        public GetParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            byte address, byte parameterSet)
            : base(destinationAddress, sourceAddress)
        {
            // The bytes are added in wire order, so the parsing constructor must read the fields
            // in exactly this sequence.
            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetParameter);

            dataArrayCreator.AddByte(address);
            Address = address;

            dataArrayCreator.AddByte(parameterSet);
            ParameterSet = parameterSet;

            TelegramType = TelegramType.Normal;

            DataBytes = dataArrayCreator.DataBytes;

            // Called last so that DataBytes and TelegramType are already set when the base class
            // assembles the telegram.
            CreateMessage();
        }

        public GetParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<Byte>;

            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // The address comes first and the parameter set second, matching the order of the
            // AddByte calls in the building constructor.
            Address = dataArrayConsumer.GetByte();
            ParameterSet = dataArrayConsumer.GetByte();
        }

        public Byte Address
        {
            get;
            private set;
        }

        public Byte ParameterSet
        {
            get;
            private set;
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Address: {Address}, ParameterSet: {ParameterSet}";
        }
    }
}
