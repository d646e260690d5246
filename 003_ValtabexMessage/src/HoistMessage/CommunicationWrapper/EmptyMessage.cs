/*
 * Builds a response message whose data payload holds only the empty-message type marker and a
 * single error byte; the base message class handles the addresses.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.CommunicationWrapper
{
    public class EmptyMessage : Message.Hoist.Message
    {
        public EmptyMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, EmptyMessageError error)
            : base(destinationAddress, sourceAddress)
        {
            Error = error;
            // The payload starts from the empty-message type, then takes the error value cast to
            // one byte, so enum values above 255 would lose their high bits.
            DataArrayCreator dac = new DataArrayCreator(MessageType.MESS_EMPTY);
            dac.AddByte((byte)Error);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            // Runs only after DataBytes and TelegramType have been assigned.
            CreateMessage();
        }

        public EmptyMessageError Error
        {
            get;
        }

        public override string ToString()
        {
            return string.Format("{0}, Error: {1}", base.ToString(), Error);
        }
    }
}
