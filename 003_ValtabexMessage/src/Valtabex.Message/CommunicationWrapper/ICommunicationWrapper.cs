namespace Valtabex.Message.CommunicationWrapper
{
    using System;
    using System.Collections.Generic;
    using Valtabex.Message.Events;
    using Valtabex.Message.Hoist;

    /// <summary>
    /// Interface for wrapper class handling communication between two devices
    /// </summary>
    public interface ICommunicationWrapper : IObservable<Message>, IObserver<Message>, IDisposable
    {
        /// <summary>
        /// Delegate for publishing error information
        /// </summary>
        event CommunicationErrorEventHandler CommunicationErrorEvent;

        void Lock();
        void Release();

        /// <summary>
        /// Fire and forget sender. Will not wait for any response, simply hits send and returns
        /// </summary>
        /// <param name="message">Message to send</param>
        void Send(Message message);

        /// <summary>
        /// Send and wait for response
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="responseType">The message type awaited as return from the hoist</param>
        /// <param name="timeout">Connection response timeout</param>
        /// <param name="numberOfAttempts">Number of retries before the communication wrapper gives up</param>
        /// <returns>An message instance containing the response from the hoist</returns>
        Message SendAndWait(Message message, Type responseType, int timeout = 3000, int numberOfAttempts = 3);

        /// <summary>
        /// Same as SendAndWait, but returns a bunch of messages until the total amount is received
        /// This does a blocking lock :-(
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="amountOfMessages">How many messages, will collect the responses in a list</param>
        /// <param name="timeout">Total timeout for receiving all messages</param>
        /// <returns></returns>
        List<Message> SendAndWaitForMessages(Message message, int amountOfMessages, int timeout = 3000);

        /// <summary>
        /// Send and wait for response on a polled medium (RS-485)
        ///
        /// Same as SendAndWait but with 100 ms delay to ensure original data is sent, so that auto arbitration can determine which device is alive
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="responseType">The message type awaited as return from the hoist</param>
        /// <param name="timeout">Connection response timeout</param>
        /// <param name="numberOfAttempts">Number of retries before the communication wrapper gives up</param>
        /// <returns>An message instance containing the response from the hoist</returns>
        Message SendAndPoll(Message message, Type responseType, int timeout = 3000, int numberOfAttempts = 3);

        /// <summary>
        /// Same as SendAndWait, but returns a bunch of messages until the total amount is received
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="amountOfMessages">How many messages, will collect the responses in a list</param>
        /// <param name="timeout">Total timeout for receiving all messages</param>
        /// <param name="numberOfAttempts">Number of retries before the communication wrapper gives up</param>
        /// <returns></returns>
        List<Message> SendAndPollForMessages(Message message, int amountOfMessages, int timeout = 3000, int numberOfAttempts = 3);
    }
}
