/*
 * Represents the reply to a module error telegram, carrying eight word-sized error codes, one per
 * module. The sending constructor writes them in module order under MessageType.ModuleErrorResp
 * with TelegramType.Response and calls CreateMessage. The receiving constructor reads eight words
 * back in that same order. A code's position in the payload is all that ties it to its module
 * number.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class ModuleErrorResponse : Message
    {
        public ModuleErrorResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ushort module1Error,
            ushort module2Error,
            ushort module3Error,
            ushort module4Error,
            ushort module5Error,
            ushort module6Error,
            ushort module7Error,
            ushort module8Error) : base(destinationAddress, sourceAddress)
        {
            // Unlike the log lift, log seek, move backward and PDA function replies, which reuse
            // their request's message type, this reply has its own type,
            // MessageType.ModuleErrorResp.
            DataArrayCreator creator = new DataArrayCreator(MessageType.ModuleErrorResp);

            // The writes run strictly from module 1 to module 8; for example, the third word
            // written is module3Error and comes back as Module3Error, so reordering these pairs
            // would attach codes to the wrong modules.
            creator.AddWord(module1Error);
            Module1Error = module1Error;
            creator.AddWord(module2Error);
            Module2Error = module2Error;
            creator.AddWord(module3Error);
            Module3Error = module3Error;
            creator.AddWord(module4Error);
            Module4Error = module4Error;
            creator.AddWord(module5Error);
            Module5Error = module5Error;
            creator.AddWord(module6Error);
            Module6Error = module6Error;
            creator.AddWord(module7Error);
            Module7Error = module7Error;
            creator.AddWord(module8Error);
            Module8Error = module8Error;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }


        public ModuleErrorResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            // The telegram type is fixed to Response whatever the bytes contain; only the
            // addresses and payload come from the caller.
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // Eight sequential word reads map payload positions one to eight onto Module1Error to
            // Module8Error.
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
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
        /// Module 1 error code
        /// </summary>
        public ushort Module1Error { get; private set; }


        /// <summary>
        /// Module 2 error code
        /// </summary>
        public ushort Module2Error { get; private set; }


        /// <summary>
        /// Module 3 error code
        /// </summary>
        public ushort Module3Error { get; private set; }


        /// <summary>
        /// Module 4 error code
        /// </summary>
        public ushort Module4Error { get; private set; }


        /// <summary>
        /// Module 5 error code
        /// </summary>
        public ushort Module5Error { get; private set; }


        /// <summary>
        /// Module 6 error code
        /// </summary>
        public ushort Module6Error { get; private set; }


        /// <summary>
        /// Module 7 error code
        /// </summary>
        public ushort Module7Error { get; private set; }


        /// <summary>
        /// Module 8 error code
        /// </summary>
        public ushort Module8Error { get; private set; }


        /// <summary>
        /// All eight codes are printed in module order after the base text, as plain decimal
        /// numbers.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, " +
                    $"Module1Error: {Module1Error}, " +
                    $"Module2Error: {Module2Error}, " +
                    $"Module3Error: {Module3Error}, " +
                    $"Module4Error: {Module4Error}, " +
                    $"Module5Error: {Module5Error}, " +
                    $"Module6Error: {Module6Error}, " +
                    $"Module7Error: {Module7Error}, " +
                    $"Module8Error: {Module8Error}";
        }
    }
}
