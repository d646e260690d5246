/*
 * Base for requests sent from the service PC: the constructor fills Response, TimeMs and Attempts
 * from abstract defaults, and each setter returns the same instance so calls can be chained.
 */
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Message.Hoist;

public abstract class RequestMessage : Message
{
    public RequestMessage(DestinationAddress destinationAddress)
        : base(destinationAddress, SourceAddress.Service_PC)
    {
        // These overrides run before the derived constructor body, so they must not rely on fields
        // that the derived class sets.
        Response = DefaultResponse;
        TimeMs = DefaultTimeMs;
        Attempts = DefaultAttempts;
    }

    protected abstract Type DefaultResponse { get; }
    protected abstract int DefaultTimeMs { get; }
    protected abstract int DefaultAttempts { get; }

    public Type Response { get; protected set; }
    public int TimeMs { get; protected set; }
    public int Attempts { get; protected set; }

    public RequestMessage SetResponse(Type response)
    {
        Response = response;
        return this;
    }

    public RequestMessage SetTime(int time)
    {
        TimeMs = time;
        return this;
    }

    public RequestMessage SetAttempts(int attempts)
    {
        Attempts = attempts;
        return this;
    }

    public RequestMessage SetDestination(DestinationAddress destination)
    {
        DestinationAddress = destination;
        // Changing an address rebuilds the framed bytes, while the response, time and attempt
        // setters leave the bytes unchanged.
        CreateMessage();
        return this;
    }

    public RequestMessage SetSource(SourceAddress source)
    {
        SourceAddress = source;
        CreateMessage();
        return this;
    }
}
