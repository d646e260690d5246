/*
 * Builds or reads an SC request that asks for an automatic lift move: a mode byte followed by a
 * 16-bit target position in millimetres. It fixes RequestMessage defaults of three attempts, 1000
 * ms and LiftAutoMoveResponse as the expected reply type. The building constructor encodes through
 * DataArrayCreator and calls CreateMessage. The receiving constructor decodes the same two fields
 * with DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class LiftAutoMoveMessage : RequestMessage
    {
        /// <summary>
        /// Overrides consumed by RequestMessage: three attempts of 1000 ms each, with
        /// LiftAutoMoveResponse named as the reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(LiftAutoMoveResponse);
        public LiftAutoMoveMessage(DestinationAddress destinationAddress, Enums.Sc.LiftAutoMove Mode, ushort TargetPositionMm) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_LIFT_AUTO_MOVE, TelegramType);
            // The mode travels as its numeric value cast to a byte and is cast back to the enum
            // when read.
            parser.AddByte((byte)Mode);
            this.Mode = Mode;
            // TargetPositionMm is a ushort, so targets range from 0 to 65535 mm.
            parser.AddWord(TargetPositionMm);
            this.TargetPositionMm = TargetPositionMm;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public LiftAutoMoveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads in the same order as written: mode byte first, then the word.
            Mode = (Enums.Sc.LiftAutoMove)parser.GetByte();
            TargetPositionMm = parser.GetWord();
        }
        public Enums.Sc.LiftAutoMove Mode { get; }
        public ushort TargetPositionMm { get; }
        public override string ToString()
        {
            return base.ToString() 
            + ", " + $"Mode: {Mode}, "
            + $"TargetPositionMm: {TargetPositionMm}";
        }
    }
}
