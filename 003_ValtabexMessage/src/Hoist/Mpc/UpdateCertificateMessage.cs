/*
 * Builds and parses the MPC request to update a certificate, whose only field is an
 * RsiCertificateType. The building constructor writes that value as one byte and calls
 * CreateMessage. The parsing constructor reads one byte and casts it back to the enum.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System;
    using System.Collections.Generic;

    public class UpdateCertificateMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give the RequestMessage base the values 3 and 1000, with
        /// UpdateCertificateResponse as the expected reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(UpdateCertificateResponse);

        public UpdateCertificateMessage(DestinationAddress destinationAddress,
            RsiCertificateType CertificateType)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_UPDATE_CERTIFICATE, TelegramType);

            dataArray.AddByte((byte)CertificateType);
            this.CertificateType = CertificateType;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public UpdateCertificateMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // Only the first payload byte is read for this field; a byte with no named member
            // still becomes an enum value and prints as a number.
            CertificateType = (RsiCertificateType)dataArray.GetByte();
        }

        public RsiCertificateType CertificateType { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"CertificateType: {CertificateType}";
        }
    }
}
