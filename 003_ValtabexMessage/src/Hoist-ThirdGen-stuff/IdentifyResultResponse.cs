/*
 * Models the identify-result response as eight 16-bit module error values, which can be built for
 * sending or parsed from received bytes. The sending constructor appends the eight words to a
 * MESS_IDENTIFY_RESULT payload through DataArrayCreator, keeps each one in its property, marks the
 * telegram as a response and then calls CreateMessage. The parsing constructor uses
 * DataArrayConsumer to read the same eight words back in the same order, and it does not call
 * CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class IdentifyResultResponse : Message
    {
		public IdentifyResultResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort module1Error, ushort module2Error, ushort module3Error, ushort module4Error, ushort module5Error, ushort module6Error, ushort module7Error, ushort module8Error) 
			: base(destinationAddress, sourceAddress)
		{
			// Each word is appended in module order 1 to 8, and each property is set next to its
			// word, so the object and the payload hold the same values.
			var dac = new DataArrayCreator(MessageType.MESS_IDENTIFY_RESULT);
			dac.AddWord(module1Error); Module1Error = module1Error;
			dac.AddWord(module2Error); Module2Error = module2Error;
			dac.AddWord(module3Error); Module3Error = module3Error;
			dac.AddWord(module4Error); Module4Error = module4Error;
			dac.AddWord(module5Error); Module5Error = module5Error;
			dac.AddWord(module6Error); Module6Error = module6Error;
			dac.AddWord(module7Error); Module7Error = module7Error;
			dac.AddWord(module8Error); Module8Error = module8Error;
            DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Response;
			// CreateMessage is called last, after DataBytes and TelegramType have been assigned.
			CreateMessage();
		}

        public IdentifyResultResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // The payload must arrive as a List<byte>, because the as-cast yields null for any
            // other sequence.
            DataBytes = dataBytes as List<byte>;

            // Words are consumed one after another, so this sequence must match the order the
            // other constructor writes them in.
            var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Module1Error = dac.GetWord();
            Module2Error = dac.GetWord();
            Module3Error = dac.GetWord();
            Module4Error = dac.GetWord();
            Module5Error = dac.GetWord();
            Module6Error = dac.GetWord();
            Module7Error = dac.GetWord();
            Module8Error = dac.GetWord();
        }

        public ushort Module1Error { get; private set; }

        public ushort Module2Error { get; private set; }

        public ushort Module3Error { get; private set; }

        public ushort Module4Error { get; private set; }

        public ushort Module5Error { get; private set; }

        public ushort Module6Error { get; private set; }
		
        public ushort Module7Error { get; private set; }

        public ushort Module8Error { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, Module1Error: {1}, Module2Error: {2}, Module3Error: {3}, Module4Error: {4}, Module5Error: {5}, Module6Error: {6}, Module7Error: {7}, Module8Error: {8}",
                base.ToString(), Module1Error, Module2Error, Module3Error, Module4Error, Module5Error, Module6Error, Module7Error, Module8Error);
        }
    }
}
