/*
 * Holds two 16-bit readings, AuxState and Current, sent as a Normal AuxData telegram. The sending
 * constructor appends both as words in that order and then assembles the message. The receiving
 * constructor reads two words back in the same order, so swapping either sequence would exchange
 * the two values.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class AuxDataMessage : Message
    {
        #region CTOR
        public AuxDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort auxState, ushort current)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.AuxData);

            dataBytes.AddWord(auxState);
            AuxState = auxState;

            dataBytes.AddWord(current);
            Current = current;
            
            // DataBytes takes the creator's buffer only after both words are added.
            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public AuxDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            
            // The consumer reads in sequence: the first word becomes AuxState, the second Current.
            var data = new DataArrayConsumer(DataBytes); 
            
            AuxState = data.GetWord();
            Current = data.GetWord();
        }
        #endregion CTOR


        #region PROPERTIES
        public ushort AuxState { get; private set; }
        public ushort Current { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, AuxState: {AuxState}, Current: {Current}";
        }
    }
}
