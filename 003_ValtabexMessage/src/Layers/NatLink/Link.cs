/*
 * Sends messages through a message parser and, for requests, blocks until a matching reply arrives
 * or all attempts time out. Each message the parser assembles goes to event listeners, then is
 * checked against the pending request, where a match is stored and wakes the sender. One lock
 * serializes sends and can be held across several calls.
 */
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.MessageParser;
using System.Threading;

namespace Valtabex.Message.Link;

public class Link : ILink
{
    private readonly IMessageParser messageParser;
    private object linkLock;
    private RequestMessage? sentMessage;
    private Hoist.Message? receivedMessage;
    private readonly AutoResetEvent waitForResponseHandle;

    public event MessageReceivedEventHandler MessageReceivedEvent;

    public Link(IMessageParser messageParser)
    {
        this.messageParser = messageParser;
        this.messageParser.MessageObservedEvent += HandleAssembledMessage;

        linkLock = new object();
        waitForResponseHandle = new AutoResetEvent(false);
    }

    public Hoist.Message Send(RequestMessage request)
    {
        Monitor.Enter(linkLock);

        try
        {
            // With Attempts of 3 and no reply, it sends three times, waiting TimeMs each time;
            // with Attempts of 0 it sends nothing and throws at once.
            for (var i = 0; i < request.Attempts; i++)
            {
                sentMessage = request;
                receivedMessage = null;
                // Clears a signal left by an earlier reply so the wait below can't return early.
                waitForResponseHandle.Reset();
                SendAsync(request);

                waitForResponseHandle.WaitOne(sentMessage.TimeMs);

                if (receivedMessage != null)
                {
                    break;
                }
            }

            if (receivedMessage == null)
            {
                throw new NoResponseException(request);
            }

            return receivedMessage;
        }
        finally
        {
            Monitor.Exit(linkLock);
        }
    }

    public void SendAsync(Hoist.Message message)
    {
        // Monitor is reentrant, so Send can call this while it already holds the lock.
        Monitor.Enter(linkLock);

        try
        {
            messageParser.Send(message);
        }
        finally
        {
            Monitor.Exit(linkLock);
        }
    }

    private void HandleAssembledMessage(object source, Hoist.Message message)
    {
        // The listeners hear the message before the sender waiting for it goes on (else a listener the sender adds next hears it too).
        MessageReceivedEvent?.Invoke(this, message);

        // A reply matches on its type and on its source equalling the request's destination, with
        // both addresses compared as bytes.
        if (sentMessage != null && sentMessage.Response == message.GetType() && (byte)sentMessage.DestinationAddress == (byte)message.SourceAddress)
        {
            receivedMessage = message;
            waitForResponseHandle.Set();
        }
    }

    /// <summary>
    /// Pair with ReleaseExclusiveAccess on the same thread, since Monitor.Exit throws if the
    /// calling thread doesn't hold the lock.
    /// </summary>
    public void AcquireExclusiveAcess()
    {
        Monitor.Enter(linkLock);
    }

    public void ReleaseExclusiveAccess()
    {
        Monitor.Exit(linkLock);
    }
}
