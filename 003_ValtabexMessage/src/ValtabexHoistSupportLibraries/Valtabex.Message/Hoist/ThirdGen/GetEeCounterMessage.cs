/*
 * Defines the request and response for reading a counter chosen by a 16-bit parameter. The request
 * payload is the MESS_GET_EE_COUNTER type plus that word, and the response repeats the word and
 * appends a 32-bit counter value. Each class has a building constructor and a parsing constructor.
 * The building constructor fills a DataArrayCreator, assigns DataBytes and then calls
 * CreateMessage. The parsing constructor reads the same fields back with a DataArrayConsumer in
 * the order they were written. The request names GetEeCounterResponse as its default response,
 * with 3 attempts and a DefaultTimeMs of 1000.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetEeCounterMessage : RequestMessage
    {        
        public GetEeCounterMessage(DestinationAddress destinationAddress , ushort parameter) 
        : base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            
            // The creator starts from the message type, so the parameter word is the first payload
            // field after it; a parser has to read a word first.
            var data = new DataArrayCreator(MessageType.MESS_GET_EE_COUNTER);
            data.AddWord(parameter);
            Parameter = parameter;            

            DataBytes = data.DataBytes;
            // CreateMessage comes last, after TelegramType and DataBytes have both been assigned.
            CreateMessage();
        }

        /// <summary>
        /// Still compiles with a warning because the second Obsolete argument is false. All
        /// encoding is delegated to the two-argument constructor, and SourceAddress is assigned
        /// only after that constructor has returned.
        /// </summary>
        [System.Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public GetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter ) 
        : this(destinationAddress, parameter) {
            SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Parsing constructor: a single GetWord call reads the payload back into Parameter,
        /// mirroring the one AddWord in the building constructor.
        /// </summary>
        public GetEeCounterMessage(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);            
            Parameter = consumer.GetWord();            
        }

        protected override int DefaultAttempts 
        {
            get { return 3; }
        }

        protected override int DefaultTimeMs 
        {
            get { return 1000; }
        }

        protected override System.Type DefaultResponse 
        {
            get { return typeof(GetEeCounterResponse); }
        }

        public ushort Parameter { get; private set; }

        public override string ToString() 
        {
            return $"{base.ToString()}, Parameter: {Parameter}";
        }
    }

    /// <summary>
    /// The response payload is a word for the echoed parameter followed by a double word for the
    /// counter, six data bytes after the type.
    /// </summary>
    public class GetEeCounterResponse : Message
    {
        public GetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter, uint counterValue)
        : base(destinationAddress, sourceAddress) {

            var data = new DataArrayCreator(MessageType.MESS_GET_EE_COUNTER);
            data.AddWord(parameter);
            Parameter = parameter;
            // The counter is appended after the parameter, so readers must take the word before
            // the double word.
            data.AddDoubleWord(counterValue);
            CounterValue = counterValue;
            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();         
        }

        public GetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            // Reads fields in the exact order they were written; swapping GetWord and
            // GetDoubleWord would misalign both values.
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Parameter = consumer.GetWord();
            CounterValue = consumer.GetDoubleWord();            
        }

        public ushort Parameter { get; private set; }
        public uint CounterValue { get; private set; }
        
        public override string ToString() {
            return $"{base.ToString()}, Parameter: {Parameter}, CounterValue: {CounterValue}";
        }
    }
}
