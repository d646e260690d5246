/*
 * Builds and parses the third-generation hoist telegram that sets the installation motor, which
 * carries a single byte. The request and the response each have two constructors. One encodes the
 * byte with DataArrayCreator under MESS_SET_INSTALLATION_MOTOR and then calls CreateMessage. The
 * other reads the byte back from received data with DataArrayConsumer. The request names
 * SetInstallationMotorResponse as its expected reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetInstallationMotorMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetInstallationMotorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte installationMotor) : this(destinationAddress, installationMotor)
        {
            // The chained constructor, including its CreateMessage call, has already run when
            // SourceAddress is assigned here.
            SourceAddress = sourceAddress;
        }

        public SetInstallationMotorMessage(DestinationAddress destinationAddress, byte installationMotor) : base(destinationAddress)
        {
            // The data starts from the message type, and the motor byte is appended as the only
            // payload value.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_INSTALLATION_MOTOR);
            dataArrayCreator.AddByte(installationMotor);
            InstallationMotor = installationMotor;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            // Runs last, once DataBytes and TelegramType are both assigned.
            CreateMessage();
        }

        public SetInstallationMotorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            // Decoding constructor: it does not call CreateMessage and takes InstallationMotor
            // from the first byte the consumer returns.
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            InstallationMotor = dataArrayConsumer.GetByte();
        }

        public byte InstallationMotor { get; private set; }

        public override string ToString() => $"{base.ToString()}, InstallationMotor: {InstallationMotor}";

        /// <summary>
        /// These defaults feed the base request: three attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        /// <summary>
        /// The response type this request expects back.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetInstallationMotorResponse);
    }

    public class SetInstallationMotorResponse : Message
    {
        /// <summary>
        /// Encodes the same single byte as the request, but as a Response telegram addressed with
        /// both addresses.
        /// </summary>
        public SetInstallationMotorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte installationMotor) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_INSTALLATION_MOTOR);
            dataArrayCreator.AddByte(installationMotor);
            InstallationMotor = installationMotor;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetInstallationMotorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            InstallationMotor = dataArrayConsumer.GetByte();
        }

        public byte InstallationMotor { get; private set; }

        public override string ToString() => $"{base.ToString()}, InstallationMotor: {InstallationMotor}";
    }
}
