using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// This message is a response to the GetState request.
    /// It provides state information about the softstarter.
    /// </summary>
    public class GetStateResponse : Message
    {
        /// <inheritdoc />
        public GetStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, LanguageUnit languageUnit,
            WeightUnit weightUnit, ushort moduleSetup, ushort menuState)
            : base(destinationAddress, sourceAddress)
        {
            // Fields go in a fixed order: language byte, weight byte, module word, menu byte. The
            // parsing constructor reads them back in the same order, so the two constructors must
            // change together.
            var builder = new DataArrayCreator(MessageType.MESS_GET_STATE);
            builder.AddByte((byte)languageUnit); LanguageUnit = languageUnit;
            builder.AddByte((byte)weightUnit); WeightUnit = weightUnit;
            builder.AddWord(moduleSetup); ModuleSetup = moduleSetup;
            // MenuState takes one byte in the data, matching the single GetByte call that reads it
            // back.
            builder.AddByte((byte)menuState); MenuState = menuState;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;

            // Runs last, once DataBytes and TelegramType hold their final values.
            CreateMessage();
        }

        /// <inheritdoc />
        public GetStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            // Reads the same five data bytes the building constructor writes: 1 + 1 + 2 + 1.
            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            LanguageUnit = (LanguageUnit)dataConsumer.GetByte();
            WeightUnit = (WeightUnit)dataConsumer.GetByte();
            ModuleSetup = dataConsumer.GetWord();
            MenuState = dataConsumer.GetByte();
        }

        /// <summary>
        /// Defines the language to be used for user interface.
        /// </summary>
        public LanguageUnit LanguageUnit { get; private set; }

        /// <summary>
        /// Defines the weight unit to be used for user interface.
        /// </summary>
        public WeightUnit WeightUnit { get; private set; }

        /// <summary>
        /// The installed modules in the softstarter. **Reserved.**
        /// </summary>
        public ushort ModuleSetup { get; private set; }

        /// <summary>
        /// Reflects what menu is currently visible on the softstarter display.
        /// </summary>
        public ushort MenuState { get; private set; }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}"
                + $", {nameof(LanguageUnit)}: {LanguageUnit}"
                + $", {nameof(WeightUnit)}: {WeightUnit}"
                + $", {nameof(ModuleSetup)}: {ModuleSetup}"
                + $", {nameof(MenuState)}: {MenuState}";
        }
    }
}
