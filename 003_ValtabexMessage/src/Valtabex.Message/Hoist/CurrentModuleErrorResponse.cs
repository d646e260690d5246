using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class CurrentModuleErrorResponse : Message
    {
        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        public CurrentModuleErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort module1Error, ushort module2Error, ushort module3Error, ushort module4Error, ushort module5Error, ushort module6Error, ushort module7Error, ushort module8Error)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Currentmoduleerror);

            temp.AddWord(module1Error);
            Module1Error = module1Error;

            temp.AddWord(module2Error);
            Module2Error = module2Error;

            temp.AddWord(module3Error);
            Module3Error = module3Error;

            temp.AddWord(module4Error);
            Module4Error = module4Error;

            temp.AddWord(module5Error);
            Module5Error = module5Error;

            temp.AddWord(module6Error);
            Module6Error = module6Error;

            temp.AddWord(module7Error);
            Module7Error = module7Error;

            temp.AddWord(module8Error);
            Module8Error = module8Error;

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public CurrentModuleErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            Module1Error = consumer.GetWord();
            Module2Error = consumer.GetWord();
            Module3Error = consumer.GetWord();
            Module4Error = consumer.GetWord();
            Module5Error = consumer.GetWord();
            Module6Error = consumer.GetWord();
            Module7Error = consumer.GetWord();
            Module8Error = consumer.GetWord();
        }

        public ushort Module1Error { get; private set; }

        public ushort Module2Error { get; private set; }

        public ushort Module3Error { get; private set; }

        public ushort Module4Error { get; private set; }

        public ushort Module5Error { get; private set; }

        public ushort Module6Error { get; private set; }

        public ushort Module7Error { get; private set; }

        public ushort Module8Error { get; private set; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return
              $"{base.ToString()}, Module1Error: {Module1Error}, Module2Error: {Module2Error}, Module3Error: {Module3Error}, Module4Error: {Module4Error}, Module5Error: {Module5Error}, Module6Error: {Module6Error}, Module8Error: {Module8Error}, Module7Error: {Module7Error}";
        }
    }
}
