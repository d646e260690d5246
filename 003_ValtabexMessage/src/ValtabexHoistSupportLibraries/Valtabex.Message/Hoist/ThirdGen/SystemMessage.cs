/*
 * Builds a Restart telegram whose whole payload is one action byte, written directly without a
 * DataArrayCreator type tag. Its DefaultResponse is SystemMessage itself, with a DefaultAttempts
 * of 1 and a DefaultTimeMs of 1500.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System;
    using Enums;
    using static System.String;

    public class SystemMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 1; } }

        protected override int DefaultTimeMs { get { return 1500; } }

        protected override Type DefaultResponse { get { return typeof(SystemMessage); } }

        public SystemMessage(DestinationAddress destination, SystemAction type)
            : base(destination)
        {
            // The SystemAction is stored as its byte value, which is also the single payload byte.
            Type = (byte)type;
            DataBytes = new[] { Type };
            TelegramType = TelegramType.Restart;
            CreateMessage();
        }

        /// <summary>
        /// This overload takes the action as a raw byte rather than a SystemAction, and calls
        /// SetSource only after CreateMessage.
        /// </summary>
        public SystemMessage(DestinationAddress destination, SourceAddress sourceAddress, byte type)
            : base(destination)
        {
            Type = type;
            DataBytes = new[] { type };
            TelegramType = TelegramType.Restart;
            CreateMessage();
            SetSource(sourceAddress);
        }

        public byte Type { get; }

        public override string ToString()
        {
            return Format("{0}, SystemMessage: {1}", base.ToString(), Type);
        }
    }
}
