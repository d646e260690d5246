// Stand-in for the hoist (a device that cannot be had here): the answers to the production (PTA) screens: the board serial
// number the motorsafety scan asks for (MESS_GETSERIAL). Its firmware version (MESS_VERSION) is answered in HoistStandIn.cs.
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private static Message AnswerPta(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            return request is GetSerialMessage ? new GetSerialResponse(Pc, from, standIn.State.BoardSerial) : null;
        }
    }
}
