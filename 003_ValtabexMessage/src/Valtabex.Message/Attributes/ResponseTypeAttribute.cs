using System;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Attributes
{
    /// <summary>
    /// The response class a request expects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ResponseTypeAttribute : Attribute
    {
        public ResponseTypeAttribute(Type responseType)
        {
            ResponseType = responseType;
        }

        public Type ResponseType { get; }
    }
}
