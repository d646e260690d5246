/*
 * Represents a response telegram carrying four 16-bit watt values followed by a boolean, built
 * either from values or from received payload bytes. The value constructor writes
 * MaxLoadToInstallWatt, OverloadedWatt, BlockedWatt, DirectionDiffWatt and Enabled in that order
 * through DataArrayCreator, keeps each in a read-only property, and finalizes with CreateMessage.
 * The byte constructor reads the same sequence back through DataArrayConsumer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetInstallationMotorSettingsResponse : Message
    {
        public SetInstallationMotorSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort MaxLoadToInstallWatt, ushort OverloadedWatt, ushort BlockedWatt, ushort DirectionDiffWatt, bool Enabled) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The type string is parsed at construction time and must fit in a ushort; a hex value
            // above FFFF would make ushort.Parse throw OverflowException.
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("00040C", System.Globalization.NumberStyles.HexNumber), TelegramType);

            // Each value is a ushort, so a wattage above 65535 cannot be expressed.
            dataArray.AddWord(MaxLoadToInstallWatt);
            this.MaxLoadToInstallWatt = MaxLoadToInstallWatt;
            dataArray.AddWord(OverloadedWatt);
            this.OverloadedWatt = OverloadedWatt;
            dataArray.AddWord(BlockedWatt);
            this.BlockedWatt = BlockedWatt;
            dataArray.AddWord(DirectionDiffWatt);
            this.DirectionDiffWatt = DirectionDiffWatt;
            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetInstallationMotorSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // There are four GetWord calls followed by GetBool, matching the write order. The four
            // words cannot be told apart on decode, so only their position identifies them.
            MaxLoadToInstallWatt = dataArray.GetWord();
            OverloadedWatt = dataArray.GetWord();
            BlockedWatt = dataArray.GetWord();
            DirectionDiffWatt = dataArray.GetWord();
            Enabled = dataArray.GetBool();
        }

        public ushort MaxLoadToInstallWatt { get; }
        public ushort OverloadedWatt { get; }
        public ushort BlockedWatt { get; }
        public ushort DirectionDiffWatt { get; }
        public bool Enabled { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"MaxLoadToInstallWatt: {MaxLoadToInstallWatt}, ";
            baseString += $"OverloadedWatt: {OverloadedWatt}, ";
            baseString += $"BlockedWatt: {BlockedWatt}, ";
            baseString += $"DirectionDiffWatt: {DirectionDiffWatt}, ";
            baseString += $"Enabled: {Enabled}";

            return baseString;
        }
    }
}
