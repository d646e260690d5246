/*
 * Performs a blocking request/reply exchange over an ILink that raises an event for every message
 * it receives. Send holds the link's exclusive access for the whole exchange and sends the request
 * up to three times. A matching reply ends the exchange, while an ACK switches to PollForReply,
 * which keeps sending token messages until the reply arrives. SendFlexible does each low-level
 * send-and-wait using a temporary event handler and an AutoResetEvent. IsCorrectReply decides a
 * match by reply type and by sender byte.
 */
using System;
using System.Threading;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.Link;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Requests
{
    public static class ThirdGenRequestHandler
    {
        /// <summary>
        /// Wait in milliseconds for each token or re-send in PollForReply; it is independent of the
        /// request's own TimeMs.
        /// </summary>
        private const int DirectRequestTimeout = 100;

        private const int NumberOfTimesToRepeatDirectRequest = 3;

        private const int NumberOfTimesTotestForDirectCommunication = 3;

        // Sends a message
        public static Valtabex.Message.Hoist.Message Send(RequestMessage request, ILink link)
        {
            // These first sends accept any message at all, because SendFlexible gets no expected
            // type. A reply of the expected type from the addressed module returns at once, and an
            // ACK moves on to polling. Anything else, such as a NAK, is dropped and the request is
            // sent again, for three sends in all. If SendFlexible hears nothing within
            // request.Attempts waits, its NoResponseException leaves this loop at once instead of
            // retrying.
            Valtabex.Message.Hoist.Message reply = null;
            try
            {
                // Held until the finally block, so no other exchange on this link can slip its
                // messages in among this one's replies.
                link.AcquireExclusiveAcess();

                for (var i = 0; i < NumberOfTimesToRepeatDirectRequest; i++)
                {
                    reply = SendFlexible(request, null, request.Attempts, request.TimeMs, link);
                    if (IsCorrectReply(request, reply))
                    {
                        break;
                    }

                    if (reply is AckMessage)
                    {
                        reply = PollForReply(request, link);
                        break;
                    }
                    reply = null;
                }



                if (reply == null)
                {
                    // Reached only when all three sends got a reply that was neither a match nor
                    // an ACK.
                    throw new NoResponseException(request);
                }

                return reply;
            }
            finally
            {
                link.ReleaseExclusiveAccess();
            }
        }

        private static Valtabex.Message.Hoist.Message PollForReply(RequestMessage request, ILink link)
        {
            // Polls the same module the request was addressed to, with the service PC as sender.
            var tokenMessage = new TokenMessage(request.DestinationAddress, SourceAddress.Service_PC);

            for (var i = 0; i < request.Attempts; i++)
            {
                var startTime = DateTime.Now;
                // Within each round of request.TimeMs, tokens are sent back to back. Each
                // SendFlexible call waits up to 3 × 100 ms and throws NoResponseException if the
                // module stays silent, which ends polling.
                while ((DateTime.Now - startTime).TotalMilliseconds < request.TimeMs)
                {
                    var reply = SendFlexible(tokenMessage, null, 3, DirectRequestTimeout, link);
                    if (!(reply is NakMessage))
                    {
                        // Every reply that is not a NAK is acknowledged, whether or not it
                        // matches, before the match check.
                        link.SendAsync(new AckMessage());
                    }

                    if (IsCorrectReply(request, reply))
                    {
                        return reply;
                    }
                }

                // When a round runs out of time, the original request is sent again and only an
                // AckMessage is awaited. The next round of polling then starts, for
                // request.Attempts rounds in all.
                SendFlexible(request, typeof(AckMessage), NumberOfTimesTotestForDirectCommunication, DirectRequestTimeout, link);
            }

            throw new NoResponseException(request);
        }

        private static Valtabex.Message.Hoist.Message SendFlexible(Valtabex.Message.Hoist.Message message, Type expectedReplyType, int attempts, int timeMs, ILink link)
        {
            Valtabex.Message.Hoist.Message reply = null;
            var autoResetEvent = new AutoResetEvent(false);
            // With no expected type, every message is taken. With one, only that exact type is
            // taken, and any type other than NAK or ACK must also come from the addressed module.
            // The first accepted message wins, because the loop stops as soon as reply is
            // non-null.
            MessageReceivedEventHandler handler = (source, receivedMessage) =>
                {
                    // Only accept NAK/ACK messages of expected type

                    if (expectedReplyType != null)
                    {
                        if (receivedMessage.GetType() != expectedReplyType)
                        {
                            return;
                        }

                        if (!(receivedMessage is NakMessage) && !(receivedMessage is AckMessage) && (byte)receivedMessage.SourceAddress != (byte)message.DestinationAddress)
                        {
                            return;
                        }
                    }

                    reply = receivedMessage;
                    autoResetEvent.Set();
                };

            // The handler is attached before the first send, so a fast reply is not missed, and it
            // is removed after the loop.
            link.MessageReceivedEvent += handler;

            for (var i = 0; i < attempts; i++)
            {
                // Resetting before each send clears a signal left over from an earlier attempt.
                autoResetEvent.Reset();
                link.SendAsync(message);
                autoResetEvent.WaitOne(timeMs);

                if (reply != null)
                {
                    break;
                }
            }

            link.MessageReceivedEvent -= handler;

            if (reply == null)
            {
                throw new NoResponseException(message);
            }

            return reply;
        }

        private static bool IsCorrectReply(RequestMessage request, Valtabex.Message.Hoist.Message reply)
        {
            // Exact type check: a subclass of the expected response type does not count as a
            // match.
            if (reply.GetType() != request.Response)
            {
                return false;
            }

            // The two addresses are different enum types, so they are compared by their byte
            // values.
            if ((byte)request.DestinationAddress != (byte)reply.SourceAddress)
            {
                return false;
            }

            return true;
        }
    }
}
