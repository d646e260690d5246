/*
 * Carries the third part of the MPC production data: two signed ADC calibration offsets and two
 * float gains. The encoding constructor requires each array to have exactly two elements, appends
 * them through DataArrayCreator and then calls CreateMessage. The decoding constructor reads two
 * of each back through DataArrayConsumer, offsets before gains. The length constants, the literal
 * counts in the decoder and the Description attributes all state the same count of 2.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.ComponentModel;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetMpcProductionDataPart3Response : Message
	{
		/// <summary>
		/// Despite the "Max" in the names, both constants are enforced as exact lengths, because a
		/// shorter array is rejected too.
		/// </summary>
		private const int AdcCalibrationOffsetMaxLength = 2;
		private const int AdcCalibrationGainMaxLength = 2;

		public GetMpcProductionDataPart3Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, int[] AdcCalibrationOffset, float[] AdcCalibrationGain) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_3, TelegramType);
			   // A null array fails here with a NullReferenceException on .Length. A length other
			   // than 2 fails with an ArgumentException. For example, int[3] gives "has length of
			   // 3, the expected length is 2".
			   if(AdcCalibrationOffset.Length != AdcCalibrationOffsetMaxLength)
			   {
				   throw new System.ArgumentException("AdcCalibrationOffset has length of " + AdcCalibrationOffset.Length + ", the expected length is " + AdcCalibrationOffsetMaxLength);
			   }
				foreach(int v in AdcCalibrationOffset)
				{
					dataArrayCreator.AddSignedDoubleWord(v);
				}
				// Stores the caller's array by reference. The encoded offsets are copied into the
				// payload as values, so later edits to that array change the property but not
				// DataBytes.
				this.AdcCalibrationOffset = AdcCalibrationOffset;
			   // This check runs only after the offsets have been added. A wrong gain length still
			   // throws, and no message is built.
			   if(AdcCalibrationGain.Length != AdcCalibrationGainMaxLength)
			   {
				   throw new System.ArgumentException("AdcCalibrationGain has length of " + AdcCalibrationGain.Length + ", the expected length is " + AdcCalibrationGainMaxLength);
			   }
				foreach(float v in AdcCalibrationGain)
				{
					dataArrayCreator.AddFloat(v);
				}
				this.AdcCalibrationGain = AdcCalibrationGain;
			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetMpcProductionDataPart3Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// The counts are fixed at 2 and must match the constants above. Offsets are read
			// before gains, mirroring the write order.
			AdcCalibrationOffset = dataArrayConsumer.GetSignedDoubleWordArray(2).ToArray();
			AdcCalibrationGain = dataArrayConsumer.GetFloatArray(2).ToArray();
		}

		/// <summary>
		/// The attribute records the fixed element count alongside the property.
		/// </summary>
		[Description("2")]
		public int[] AdcCalibrationOffset { get; }

		[Description("2")]
		public float[] AdcCalibrationGain { get; }


		public override string ToString()
		{
			// string.Join lists each array inline. For example, offsets {5, -3} appear as
			// "AdcCalibrationOffset: 5, -3".
			return base.ToString()
				 + ", AdcCalibrationOffset: " + string.Join(", ", AdcCalibrationOffset)
				 + ", AdcCalibrationGain: " + string.Join(", ", AdcCalibrationGain);
		}
	}
}
