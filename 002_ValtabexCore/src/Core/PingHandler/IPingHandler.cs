/*
 * Declares a single yes/no ping check over whichever ICommunicationWrapper the caller passes in.
 */
using Valtabex.Message.CommunicationWrapper;

namespace Valtabex.Core.PingHandler
{
    public interface IPingHandler
    {
        bool Ping(ICommunicationWrapper communication);
    }
}
