/*
 * Holds a trainer enable flag, a maximum training time and an expiration value as an MPC response
 * to MPC_MESSAGE_GET_TRAINER_SETTINGS. One constructor encodes a bool, a ushort word and a uint
 * double word in that order and finishes with CreateMessage. The other constructor decodes the
 * same three values in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetTrainerSettingsResponse : Message
    {
        public bool Enabled { get; }
        public ushort MaxTrainingTimeS { get; }
        public uint ExpirationDate { get; }
        public GetTrainerSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Enabled, ushort MaxTrainingTimeS, uint ExpirationDate) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_TRAINER_SETTINGS, TelegramType);
            dataArrayCreator.AddBool(Enabled);
            this.Enabled = Enabled;
            // The ushort goes through AddWord and the uint through AddDoubleWord. Changing a
            // property's type needs matching Add and Get calls in both constructors, or the fields
            // after it are read from the wrong position.
            dataArrayCreator.AddWord(MaxTrainingTimeS);
            this.MaxTrainingTimeS = MaxTrainingTimeS;
            dataArrayCreator.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetTrainerSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as cast gives a List<byte> only when the caller passes one; any other
            // IEnumerable<byte> leaves DataBytes null when it reaches the consumer.
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            Enabled = dataArrayConsumer.GetBool();
            MaxTrainingTimeS = dataArrayConsumer.GetWord();
            ExpirationDate = dataArrayConsumer.GetDoubleWord();
        }
        
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " + $"Enabled: {Enabled}, " + $"MaxTrainingTimeS: {MaxTrainingTimeS}, " + $"ExpirationDate: {ExpirationDate}";
        }
    }
}
