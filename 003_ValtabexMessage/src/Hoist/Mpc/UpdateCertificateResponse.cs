/*
 * Describes the reply to the certificate update request, which carries no fields. The building
 * constructor fills DataBytes from the message type alone and calls CreateMessage. The parsing
 * constructor keeps the received list and does not decode it.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class UpdateCertificateResponse : Message
    {
        public UpdateCertificateResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress
            )
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_UPDATE_CERTIFICATE, TelegramType);


            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public UpdateCertificateResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // No fields exist, so the text is just the base description.
            return base.ToString() + "";
        }
    }
}
