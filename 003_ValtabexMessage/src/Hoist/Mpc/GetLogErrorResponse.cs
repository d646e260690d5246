/*
 * Builds or parses one MPC response that holds a logged notification. The first constructor packs
 * the given values into a payload under message type code 0x3E83, stores them in the properties
 * and calls CreateMessage. The second reads the same fields back from received bytes. Both go
 * through the fields in the order LogId, LogTime, Notification, Source, Present, so a change to
 * one constructor has to be made in the other as well.
 */
using Newtonsoft.Json;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetLogErrorResponse : Message
    {        
        public GetLogErrorResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, uint LogId, uint LogTime, NotificationPublic Notification, NotificationSource Source, bool Present)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x3E83, TelegramType);
            dc.AddDoubleWord (LogId);
            this.LogId = LogId;
            dc.AddDoubleWord (LogTime);
            this.LogTime = LogTime;
            // Casting to ushort keeps only the low 16 bits of the enum value, so 0x10005 would go
            // out as 5.
            dc.AddWord ((ushort) Notification);
            this.Notification = Notification;
            // Source is narrowed to one byte the same way, so a value of 256 would be written as
            // 0.
            dc.AddByte ((byte) Source);
            this.Source = Source;
            dc.AddBool (Present);
            this.Present = Present;

            // DataBytes is assigned before CreateMessage is called; keep that order so the base
            // has the finished payload.
            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetLogErrorResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // Only a List<byte> gets through this cast; any other sequence, such as an array,
            // leaves DataBytes null.
            base.DataBytes = dataBytes as List <byte>;

            // The Get calls take no offsets, so they must match the write order and widths;
            // swapping two of them would shift every field after them.
            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            LogId = dc.GetDoubleWord ();
            LogTime = dc.GetDoubleWord ();
            Notification = (NotificationPublic) dc.GetWord ();
            Source = (NotificationSource) dc.GetByte ();
            Present = dc.GetBool ();
        }

        public uint LogId
        {
            get;
        }
        
        public uint LogTime
        {
            get;
        }
        
        public NotificationPublic Notification
        {
            get;
        }
        
        public NotificationSource Source
        {
            get;
        }
        
        public bool Present
        {
            get;
        }

        public override string ToString () => base.ToString () + ", " +
            $"LogId: {LogId}, " +
            $"LogTime: {LogTime}, " +
            $"Notification: {Notification}, " +
            $"Source: {Source}, " +
            $"Present: {Present}";
    }
}
