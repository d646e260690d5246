/*
 * Wraps an already built message as a request, copying its destination, data bytes and telegram
 * type, and expects a reply of that same message type.
 */
using System;

namespace Valtabex.Message.Hoist;

public class RequestWrapper : RequestMessage
{
    private readonly Type defaultResponse;

    public RequestWrapper(Message messageAsRequest)
        : base(messageAsRequest.DestinationAddress)
    {
        defaultResponse = messageAsRequest.GetType();
        // Link matches incoming replies against this type.
        Response = defaultResponse;
        DataBytes = messageAsRequest.DataBytes;
        TelegramType = messageAsRequest.TelegramType;
        CreateMessage();
    }

    protected override Type DefaultResponse => defaultResponse;
    protected override int DefaultTimeMs => 1000;
    protected override int DefaultAttempts => 3;
}
