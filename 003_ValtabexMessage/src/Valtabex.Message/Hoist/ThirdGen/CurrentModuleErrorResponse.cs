using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message containing modules errors.
    /// </summary>
    public class CurrentModuleErrorResponse : Message
    {
        /// <summary>
        /// Constructor used to send a message containing the modules errors
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="module1Error">The module 1 error</param>
        /// <param name="module2Error">The module 2 error</param>
        /// <param name="module3Error">The module 3 error</param>
        /// <param name="module4Error">The module 4 error</param>
        /// <param name="module5Error">The module 5 error</param>
        /// <param name="module6Error">The module 6 error</param>
        /// <param name="module7Error">The module 7 error</param>
        /// <param name="module8Error">The module 8 error</param>
        public CurrentModuleErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort module1Error, ushort module2Error, ushort module3Error, ushort module4Error, ushort module5Error, ushort module6Error, ushort module7Error, ushort module8Error) : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_CURRENT_MODULE_ERROR);

            builder.AddWord(module1Error);
            Module1Error = module1Error;
            builder.AddWord(module2Error);
            Module2Error = module2Error;
            builder.AddWord(module3Error);
            Module3Error = module3Error;
            builder.AddWord(module4Error);
            Module4Error = module4Error;
            builder.AddWord(module5Error);
            Module5Error = module5Error;
            builder.AddWord(module6Error);
            Module6Error = module6Error;
            builder.AddWord(module7Error);
            Module7Error = module7Error;
            builder.AddWord(module8Error);
            Module8Error = module8Error;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a message containing the modules errors
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public CurrentModuleErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Module1Error = consumer.GetWord();
            Module2Error = consumer.GetWord();
            Module3Error = consumer.GetWord();
            Module4Error = consumer.GetWord();
            Module5Error = consumer.GetWord();
            Module6Error = consumer.GetWord();
            Module7Error = consumer.GetWord();
            Module8Error = consumer.GetWord();
        }

        /// <summary>
        /// The module 1 error
        /// </summary>
        public ushort Module1Error { get; private set; }
        /// <summary>
        /// The module 2 error
        /// </summary>
        public ushort Module2Error { get; private set; }
        /// <summary>
        /// The module 3 error
        /// </summary>
        public ushort Module3Error { get; private set; }
        /// <summary>
        /// The module 4 error
        /// </summary>
        public ushort Module4Error { get; private set; }
        /// <summary>
        /// The module 5 error
        /// </summary>
        public ushort Module5Error { get; private set; }
        /// <summary>
        /// The module 6 error
        /// </summary>
        public ushort Module6Error { get; private set; }
        /// <summary>
        /// The module 7 error
        /// </summary>
        public ushort Module7Error { get; private set; }
        /// <summary>
        /// The module 8 error
        /// </summary>
        public ushort Module8Error { get; private set; }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Module1Error: {Module1Error}, Module2Error: {Module2Error}, Module3Error: {Module3Error}, Module4Error: {Module4Error}, Module5Error: {Module5Error}, Module6Error: {Module6Error}, Module8Error: {Module8Error}, Module7Error: {Module7Error}";
        }
    }
}
