/*
 * Represents the state response telegram in both directions. One constructor packs language,
 * weight unit, module setup and menu state into a payload and builds the message. The other
 * unpacks the same four fields from received bytes. Both paths mark the telegram as a response,
 * and they share one field order in the payload.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetStateResponse : Message
    {
        #region Constructors

        public GetStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, LanguageUnit languageUnit, WeightUnit weightUnit, ushort moduleSetup, ushort menuState) : base(destinationAddress, sourceAddress)
        {
            // The creator is made for MESS_STATE, and fields are appended in the order the parsing
            // constructor reads them back: language byte, weight byte, module setup word, menu
            // state byte.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STATE);

            dataArrayCreator.AddByte((byte)languageUnit);
            LanguageUnit = languageUnit;

            dataArrayCreator.AddByte((byte)weightUnit);
            WeightUnit = weightUnit;

            dataArrayCreator.AddWord(moduleSetup);
            ModuleSetup = moduleSetup;

            dataArrayCreator.AddByte((byte)menuState);
            MenuState = menuState;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // Reads in the same order the building constructor writes, so changing one order
            // without the other shifts every later field. Unlike the building path, this
            // constructor does not call CreateMessage.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            LanguageUnit = (LanguageUnit)dataArrayConsumer.GetByte();
            WeightUnit = (WeightUnit)dataArrayConsumer.GetByte();
            ModuleSetup = dataArrayConsumer.GetWord();
            MenuState = dataArrayConsumer.GetByte();
        }

        #endregion

        #region Properties

        public LanguageUnit LanguageUnit { get; private set; }

        public WeightUnit WeightUnit { get; private set; }

        public ushort ModuleSetup { get; private set; }

        public ushort MenuState { get; private set; }

        #endregion

        public override string ToString()
        {
            return $"{base.ToString()}, LanguageUnit: {LanguageUnit}, WeightUnit: {WeightUnit}, ModuleSetup: {ModuleSetup}, MenuState: {MenuState}";
        }
    }
}
