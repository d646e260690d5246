using System;
using Valtabex.Core.Exceptions;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.Extensions
{
    /// <summary>
    /// Turns ICommunicationWrapper replies into a result, or into a CommunicationException or
    /// false, so callers never handle TimeoutException themselves.
    /// </summary>
    public static class CommunicationExtensions
    {
        /// <summary>
        /// Sends and polls message with specified number of attempts, if timeout exceeds (timeout * attempts) expected message will fail with <see cref="CommunicationException"/>
        /// </summary>
        /// <exception cref="CommunicationException"></exception>
        public static Message.Hoist.Message SendAndPollOrFail(this ICommunicationWrapper communication, Message.Hoist.Message request, Type expectedResponse, int timeout, int numberOfAttempts)
        {
            try
            {
                var response = communication.SendAndPoll(request, expectedResponse, timeout, numberOfAttempts);

                // The type must match exactly, so a reply of a derived or different type counts as
                // a failure.
                if (response.GetType() == expectedResponse)
                {
                    return response;
                }

                // A wrong reply type fails without an inner exception. Only a timeout is attached
                // as the inner cause.
                throw new CommunicationException(request.DestinationAddress);
            }
            catch (TimeoutException exception)
            {
                throw new CommunicationException(request.DestinationAddress, exception);
            }
        }

        /// <summary>
        /// Sends and polls message with specified number of attempts, if timeout exceeds (timeout * attempts) expected message returns false
        /// </summary>
        public static bool SendAndPollOrTimeout(this ICommunicationWrapper communication, Message.Hoist.Message request, Type expectedResponse, int timeout, int numberOfAttempts)
        {
            try
            {
                var response = communication.SendAndPoll(request, expectedResponse, timeout, numberOfAttempts);

                if (response.GetType() == expectedResponse)
                {
                    return true;
                }

                return false;
            }
            catch (TimeoutException)
            {
                // Only TimeoutException maps to false. Any other exception from SendAndPoll still
                // propagates.
                return false;
            }
        }

        /// <summary>
        /// Sends and waits for a message with 3 attempts, if timeout exceeds (3 seconds * 3) expected message will fail with <see cref="CommunicationException"/>
        /// </summary>
        /// <exception cref="CommunicationException"></exception> 
        public static Message.Hoist.Message SendAndWaitOrFail(this ICommunicationWrapper communication, Message.Hoist.Message request, Type response)
        {
            try
            {
                // 3000 ms per attempt over 3 attempts gives about 9 seconds in total before
                // failing.
                const int timeout = 3000;
                const int numberOfAttempts = 3;
                var res = communication.SendAndWait(request, response, timeout, numberOfAttempts);

                if (res.GetType() == response)
                {
                    return res;
                }

                throw new CommunicationException(request.DestinationAddress);
            }
            catch (TimeoutException exception)
            {
                throw new CommunicationException(request.DestinationAddress, exception);
            }
        }
    }
}
