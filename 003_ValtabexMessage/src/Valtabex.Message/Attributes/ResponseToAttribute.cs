/*
 * Marks a response class with the MessageType of the request it answers. It can be placed on
 * classes only, once per class.
 */
using System;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Attributes
{
    /// <summary>
    /// The MessageType code a response answers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ResponseToAttribute : Attribute
    {
        public ResponseToAttribute(MessageType messageType)
        {
            MessageType = messageType;
        }

        public MessageType MessageType { get; }
    }
}
