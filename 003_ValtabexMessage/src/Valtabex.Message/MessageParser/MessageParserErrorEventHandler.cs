/*
 * Delegate for parser error handlers, taking a source object and an Exception.
 */
using System;

namespace Valtabex.Message.MessageParser
{
    public delegate void MessageParserErrorEventHandler(object source, Exception error);
}
