/*
 * Builds or parses the scale legal-data response: scale version and scale id as 16-bit words, a
 * change-counter byte, and the local gravity as a float. Unlike the other responses here, it
 * derives from ScaleDataMessage. The building constructor passes the encoded bytes through that
 * base class's AppendScaleDataCrc before storing them. The parsing constructor also hands the raw
 * bytes to the base constructor, then decodes the four fields in write order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetScaleLegalDataResponse : ScaleDataMessage
    {
        public GetScaleLegalDataResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, UInt16 scaleVersion,
			UInt16 scaleId, Byte changeCounter, float localGravity)
			: base(destinationAddress, sourceAddress)
		{
			ScaleVersion = scaleVersion;
			ScaleId = scaleId;
			ChangeCounter = changeCounter;
			LocalGravity = localGravity;

			// The properties are assigned first and then encoded from those properties, so the
			// bytes are built from exactly the stored values.
			DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetScaleLegalData);

			dataArrayCreator.AddWord(ScaleVersion);
			dataArrayCreator.AddWord(ScaleId);
			dataArrayCreator.AddByte(ChangeCounter);
            dataArrayCreator.AddFloat(LocalGravity);

            DataBytes = AppendScaleDataCrc(dataArrayCreator.DataBytes);

			TelegramType = TelegramType.Response;

			CreateMessage();
		}

        public GetScaleLegalDataResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes)
			: base(destinationAddress, sourceAddress, dataBytes)
		{
			TelegramType = TelegramType.Response;

			DataBytes = dataBytes as List<Byte>;

			DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);

			// Reads word, word, byte, float, the same order as the Add calls above; the bytes
			// added by AppendScaleDataCrc are not read here.
			ScaleVersion = dataArrayConsumer.GetWord();
			ScaleId = dataArrayConsumer.GetWord();
			ChangeCounter = dataArrayConsumer.GetByte();
			LocalGravity = dataArrayConsumer.GetFloat();
        }

        /// <summary>
        /// These properties have no setter, so only the constructors can assign them.
        /// </summary>
        public UInt16 ScaleVersion
		{
			get;
		}

		public UInt16 ScaleId
		{
			get;
		}

		public Byte ChangeCounter
		{
			get;
		}

		public float LocalGravity
		{
			get;
		}

		public override String ToString()
		{
			return
				base.ToString() +
				"," + $"Scale version : {ScaleVersion}, " +
				$"Scale id: {ScaleId}, " +
				$"Change counter: {ChangeCounter}, " +
				$"Local gravity: {LocalGravity}";
		}
    }
}
