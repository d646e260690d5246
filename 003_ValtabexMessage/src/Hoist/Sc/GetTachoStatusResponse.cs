/*
 * Carries an SC response reporting tacho position and state: three signed 32-bit positions, an
 * unsigned interval and two flags. The building constructor appends the six fields in a fixed
 * order to a DataArrayCreator keyed to the get-tacho-status message type, then calls
 * CreateMessage. The receiving constructor reads the same six fields back in that order with a
 * DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetTachoStatusResponse : Message
    {
        public GetTachoStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int RelativePosititionPulses, int RelativePosititionMm, int AbsolutePosititionMm, uint IntervalMs, bool Stuck, bool WrongDirectionDetected) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_TACHO_STATUS, TelegramType);
            // Wire order is three signed double words, one unsigned double word, then two bools;
            // the receiving constructor depends on exactly this sequence.
            parser.AddSignedDoubleWord(RelativePosititionPulses);
            this.RelativePosititionPulses = RelativePosititionPulses;
            parser.AddSignedDoubleWord(RelativePosititionMm);
            this.RelativePosititionMm = RelativePosititionMm;
            parser.AddSignedDoubleWord(AbsolutePosititionMm);
            this.AbsolutePosititionMm = AbsolutePosititionMm;
            parser.AddDoubleWord(IntervalMs);
            this.IntervalMs = IntervalMs;
            // Both flags follow the four numeric fields, so a reader must consume all four before
            // reaching Stuck.
            parser.AddBool(Stuck);
            this.Stuck = Stuck;
            parser.AddBool(WrongDirectionDetected);
            this.WrongDirectionDetected = WrongDirectionDetected;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetTachoStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            // Each Get call takes the next field from the payload, so these lines must mirror the
            // Add calls one for one. For example, swapping the first two reads would put the
            // millimetre value into RelativePosititionPulses.
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            RelativePosititionPulses = parser.GetSignedDoubleWord();
            RelativePosititionMm = parser.GetSignedDoubleWord();
            AbsolutePosititionMm = parser.GetSignedDoubleWord();
            // Unsigned read, matching AddDoubleWord, while the three positions above use the
            // signed variant.
            IntervalMs = parser.GetDoubleWord();
            Stuck = parser.GetBool();
            WrongDirectionDetected = parser.GetBool();
        }
        public int RelativePosititionPulses { get; }
        public int RelativePosititionMm { get; }
        public int AbsolutePosititionMm { get; }
        public uint IntervalMs { get; }
        public bool Stuck { get; }
        public bool WrongDirectionDetected { get; }
        public override string ToString()
        {
            // Appends all six fields after the base text, in wire order.
            return base.ToString()
            + ", " + $"RelativePosititionPulses: {RelativePosititionPulses}, "
            + $"RelativePosititionMm: {RelativePosititionMm}, "
            + $"AbsolutePosititionMm: {AbsolutePosititionMm}, "
            + $"IntervalMs: {IntervalMs}, "
            + $"Stuck: {Stuck}, "
            + $"WrongDirectionDetected: {WrongDirectionDetected}";
        }
    }
}
