/*
 * Builds or parses the MPC response for a logged wireless error, under type code 0x3E86. After the
 * LogId and LogTime double words, the payload continues with whatever bytes a WirelessStatus
 * writes for itself. The building constructor hands its DataArrayCreator to Status.AddClassBytes.
 * The parsing constructor passes its DataArrayConsumer to the WirelessStatus constructor, so both
 * sides keep reading and writing one shared buffer in turn.
 */
using Newtonsoft.Json;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetLogWifiErrorResponse : Message
    {        
        public GetLogWifiErrorResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, uint LogId, uint LogTime, Valtabex.Message.Hoist.HelperClasses.WirelessStatus Status)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x3E86, TelegramType);
            dc.AddDoubleWord (LogId);
            this.LogId = LogId;
            dc.AddDoubleWord (LogTime);
            this.LogTime = LogTime;
            // Status appends to the same creator after LogTime; a null Status throws
            // NullReferenceException here before any message is built.
            Status.AddClassBytes (dc);
            this.Status = Status;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetLogWifiErrorResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // Anything other than a List<byte> leaves DataBytes null after this cast.
            base.DataBytes = dataBytes as List <byte>;

            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            LogId = dc.GetDoubleWord ();
            LogTime = dc.GetDoubleWord ();
            // WirelessStatus reads from the consumer's current position, just past LogTime, so it
            // must take exactly the bytes its AddClassBytes writes.
            Status = new Valtabex.Message.Hoist.HelperClasses.WirelessStatus (dc);
        }

        public uint LogId
        {
            get;
        }
        
        public uint LogTime
        {
            get;
        }
        
        public Valtabex.Message.Hoist.HelperClasses.WirelessStatus Status
        {
            get;
        }

        public override string ToString () => base.ToString () + ", " +
            $"LogId: {LogId}, " +
            $"LogTime: {LogTime}, " +
            $"Status: {Status}";
    }
}
