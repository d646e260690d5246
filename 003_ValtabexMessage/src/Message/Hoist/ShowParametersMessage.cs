/*
 * Asks for a range of parameters, given as a first and a last parameter number of one byte each,
 * in a normal telegram for MessageType.ShowParameters. The send constructor writes the first byte
 * and then the last, and calls CreateMessage. The parse constructor reads the two bytes back in
 * that order. Both bytes pass through as given; neither constructor compares them or checks their
 * range.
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
    public class ShowParametersMessage : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public ShowParametersMessage(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    byte firstParameter,
                                    byte lastParameter) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.ShowParameters);
            // FirstParameter is written first, and the parse side takes the first byte as
            // FirstParameter.
            dataCreator.AddByte(firstParameter);
            FirstParameter = firstParameter;
            dataCreator.AddByte(lastParameter);
            // The last-parameter byte follows, completing the two-byte payload.
            LastParameter = lastParameter;
            DataBytes = dataCreator.DataBytes;
            // TelegramType is set before CreateMessage, which runs last.
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }

        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public ShowParametersMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast gives null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            FirstParameter = parser.GetByte();
            // The second byte becomes LastParameter, mirroring the send order.
            LastParameter = parser.GetByte();
        }

        public byte FirstParameter { get; private set; }

        public byte LastParameter { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, FirstParameter: {FirstParameter}, LastParameter: {LastParameter}";
        }
    }
}
