using System;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Attributes
{
    /// <summary>
    /// The MessageType code of the message class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MessageCodeAttribute : Attribute
    {
        public MessageCodeAttribute(MessageType messageType)
        {
            MessageType = messageType;
        }

        public MessageType MessageType { get; }
    }
}
