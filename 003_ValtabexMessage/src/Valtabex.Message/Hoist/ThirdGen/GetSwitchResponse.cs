using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message used to respond to <see cref="GetSwitchMessage"/>.
    /// </summary>
    public class GetSwitchResponse : Message
    {
        /// <inheritdoc />
        public GetSwitchResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint moduleId,
            byte address) : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_SWITCH);
            builder.AddDoubleWord(moduleId); ModuleId = moduleId;
            builder.AddByte(address); Address = address;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <inheritdoc />
        public GetSwitchResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            ModuleId = dataConsumer.GetDoubleWord();
            Address = dataConsumer.GetByte();
        }
        /// <summary>
        /// The module ID of the connected GBC hoist.
        /// </summary>
        public uint ModuleId { get; private set; }

        /// <summary>
        /// The address selected on the GBC hoist PCB board.
        /// </summary>
        public byte Address { get; private set; }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}" +
                $", {nameof(ModuleId)}: {ModuleId}" +
                $", {nameof(Address)}: {Address}";
        }
    }
}
