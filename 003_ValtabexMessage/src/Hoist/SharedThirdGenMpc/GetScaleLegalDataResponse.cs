/*
 * Carries scale version, scale ID, change counter and local gravity as a response built on
 * ScaleDataMessage. The sending constructor writes them as two words, one byte and one float after
 * the message type. It passes the bytes through AppendScaleDataCrc and then calls CreateMessage.
 * The parsing constructor reads the same four fields in the same order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetScaleLegalDataResponse : ScaleDataMessage
    {
        public ushort ScaleVersion { get; }
        public ushort ScaleId { get; }
        public byte ChangeCounter { get; }
        public float LocalGravity { get; }

        public GetScaleLegalDataResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ushort scaleVersion, ushort scaleId, byte changeCounter, float localGravity)
            : base(destinationAddress, sourceAddress)
        {
            ScaleVersion = scaleVersion;
            ScaleId = scaleId;
            ChangeCounter = changeCounter;
            LocalGravity = localGravity;

            var da = new DataArrayCreator(
                MessageType.MESS_GET_SCALE_LEGAL_DATA);
            // The order is word, word, byte, float. The parsing constructor reads in this exact
            // order, so reordering here breaks decoding on the receiving side.
            da.AddWord(ScaleVersion);
            da.AddWord(ScaleId);
            da.AddByte(ChangeCounter);
            da.AddFloat(LocalGravity);

            DataBytes = AppendScaleDataCrc(da.DataBytes);

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// The raw bytes go to the ScaleDataMessage base as well as into DataBytes. They are read
        /// in the send order, and CreateMessage is not called.
        /// </summary>
        public GetScaleLegalDataResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress, dataBytes)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, TelegramType.Response);
            ScaleVersion = dc.GetWord();
            ScaleId = dc.GetWord();
            ChangeCounter = dc.GetByte();
            LocalGravity = dc.GetFloat();
        }

        public override string ToString()
        {
            return base.ToString() + "," +
                   string.Format("Scale version : {0}, ", ScaleVersion) +
                   string.Format("Scale id: {0}, ", ScaleId) +
                   string.Format("Change counter: {0}, ", ChangeCounter) +
                   string.Format("Local gravity: {0}", LocalGravity);
        }
    }
}
