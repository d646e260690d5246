// Stand-in for the hoist: the answers to the developer tools' requests (the ADC data logger's raw ADC readings, of the board asked).
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Enums;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private static Message AnswerDevTools(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            switch (request)
            {
                case RawAdcMessage m when standIn.State.RawAdc.TryGetValue(m.DestinationAddress, out var adc):
                    return new RawAdcResponse(Pc, from, adc.Adc1, adc.Adc2);
                default:
                    return null;
            }
        }
    }
}
