/*
 * Carries one installation motor byte in a response telegram. The first constructor encodes the
 * byte and finishes the telegram with CreateMessage. The second decodes the same byte from
 * received data. ToString appends the byte to the base text.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetInstallationMotorResponse : Message
    {
        public SetInstallationMotorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte installationMotor) : base(destinationAddress, sourceAddress)
        {
            // The creator is seeded with the InstallationMotorRequest type, and the motor byte
            // follows it.
            var creator = new DataArrayCreator(MessageType.InstallationMotorRequest);

            creator.AddByte(installationMotor);
            this.InstallationMotor = installationMotor;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Response;
            // CreateMessage is called last, once the payload and the telegram type are both in
            // place.
            this.CreateMessage();
        }

        public SetInstallationMotorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            // The first payload byte is read through the consumer, mirroring the single AddByte on
            // the building side.
            this.InstallationMotor = consumer.GetByte();
        }

        public byte InstallationMotor { get; private set; }

        public override string ToString()
        {
            // For example, a motor byte of 3 gives "<base>, InstallationMotor: 3".
            return $"{base.ToString()}, InstallationMotor: {this.InstallationMotor}";
        }
    }
}
