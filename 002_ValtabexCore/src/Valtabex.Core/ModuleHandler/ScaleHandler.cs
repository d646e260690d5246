/*
 * Wraps the operations of one scale module. Each public method builds one request message for
 * Address, passes it to Product.Link.Send, casts the reply to the matching response type, and
 * returns either its Result field or a small model object built from its fields. The handler keeps
 * no state between calls beyond the product and address given to the constructor, so calls may
 * come in any order. If the reply is of another type, the cast throws InvalidCastException instead
 * of returning a value.
 */
using System;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist;
using Valtabex.Core.Enums;

namespace Valtabex.Core.ModuleHandler
{
    public class ScaleHandler
    {
        private readonly Product Product;
        public readonly DestinationAddress Address;
        public readonly uint SCALE_PIN_CODE = 0x98A;

        /// <summary>
        /// Both values are stored as given and used by every call. Nothing here checks them for
        /// null, so a null product only fails once a method reaches Product.Link.
        /// </summary>
        public ScaleHandler(Product product, DestinationAddress address)
        {
            this.Product = product;
            this.Address = address;
        }

        #region PublicMethods

        /// <summary>
        /// Random.Next excludes its upper bound, so the result lies from 1 to 0xFFFF (65535). It
        /// therefore fits a ushort without wrapping and is never zero. A new Random is made on each
        /// call, and nothing is sent to the scale.
        /// </summary>
        public ushort GetRandomScaleId()
        {
            return (ushort)new Random().Next(1, 0x10000);
        }

        /// <summary>
        /// The weight and every status flag come from the same single response, so together they
        /// describe one reading.
        /// </summary>
        public ScaleMeasurement GetScaleMeasurement()
        {
            var response = (GetScaleMeasurementResponse)Product.Link.Send(new GetScaleMeasurementMessage(Address));
            return new ScaleMeasurement(response.WeightInGrams, response.MeasurementType, response.Fault, response.WeightValueType, response.WeightRange, response.ZeroWeightFlag, response.ScaleLimitFlag);
        }

        /// <summary>
        /// Whatever Send returns is discarded, so the only failure a caller can see is an exception
        /// thrown by Send.
        /// </summary>
        public void TareScale()
        {
            Product.Link.Send(new TareMessage(Address));
        }

        public ScaleChangeResult SetScaleLocalGravity(float gravity)
        {
            var message = new SetScaleLocalGravityMessage(Address, gravity);
            var response = (SetScaleLocalGravityResponse)Product.Link.Send(message);
            return response.Result;
        }

        public void LockScale()
        {
            Product.Link.Send(new LockScaleMessage(Address));
        }

        /// <summary>
        /// loadG is passed through unchanged. The outcome comes back as a CalibrateZeroResult value
        /// rather than as an exception, so callers have to check it.
        /// </summary>
        public CalibrateZeroResult CalibrateScaleZero(uint loadG)
        {
            var message = new CalibrateScaleZeroMessage(Address, loadG);
            var response = (CalibrateScaleZeroResponse)Product.Link.Send(message);
            return response.Result;
        }

        public ScaleChangeResult SetScaleCalibrationGravity(float gravity)
        {
            var message = new SetScaleCalibrationGravityMessage(Address, gravity);
            var response = (SetScaleCalibrationGravityResponse)Product.Link.Send(message);
            return response.Result;
        }

        public ScaleChangeResult SetScalePosition(ScalePosition position)
        {
            var message = new SetScalePositionMessage(Address, position);
            var response = (SetScalePositionResponse)Product.Link.Send(message);
            return response.Result;
        }

        public ScaleChangeResult SetScaleCapacity(ushort capacityKg)
        {
            var message = new SetScaleCapacityMessage(Address, capacityKg);
            var response = (SetScaleCapacityResponse)Product.Link.Send(message);
            return response.Result;
        }

        public UnlockScaleResult UnlockScale(uint pin)
        {
            var message = new UnlockScaleMessage(Address, pin);
            var response = (UnlockScaleResponse)Product.Link.Send(message);
            return response.Result;
        }
        /// <summary>
        /// Unlike the other calls, this one copies the whole response: the load echoed back, the
        /// result, and the calculated gain and zero offset. A caller can compare LoadG with the
        /// load it sent.
        /// </summary>
        public ScaleGainCalibrationInfo CalibrateScaleGain(uint loadG)
        {
            var message = new CalibrateScaleGainMessage(Address, loadG);
            var response = (CalibrateScaleGainResponse)Product.Link.Send(message);
            return new ScaleGainCalibrationInfo(response.LoadG, response.Result, response.CalculatedGainGPerCount, response.CalculatedZeroOffsetG);
        }

        /// <summary>
        /// The debug reply is mapped into the same ScaleMeasurement shape as GetScaleMeasurement,
        /// so the returned object does not show which request produced it.
        /// </summary>
        public ScaleMeasurement GetScaleDebugMeasurement()
        {
            var response = (GetScaleDebugMeasurementResponse)Product.Link.Send(new GetScaleDebugMeasurementMessage(Address));
            return new ScaleMeasurement(response.WeightInGrams, response.MeasurementType, response.Fault, response.WeightValueType, response.WeightRange, response.ZeroWeightFlag, response.ScaleLimitFlag);
        }

        public ScaleChangeResult SetScaleId(ushort id)
        {
            var message = new SetScaleIdMessage(Address, id);
            var response = (SetScaleIdResponse)Product.Link.Send(message);
            return response.Result;
        }

        public ClearScaleResult ClearScaleConfiguration(uint pin)
        {
            var message = new ClearScaleConfigurationMessage(Address, pin);
            var response = (ClearScaleConfigurationResponse)Product.Link.Send(message);
            return response.Result;
        }

        public void RestartScale(uint pin)
        {
            Product.Link.Send(new RestartScaleMessage(Address));
        }

        /// <summary>
        /// Returns the two ADC values exactly as reported, with no conversion to grams.
        /// </summary>
        public ScaleRawAdc GetScaleRawAdc()
        {
            var response = (RawAdcResponse)Product.Link.Send(new RawAdcMessage(Address));
            return new ScaleRawAdc(response.Adc1, response.Adc2);
        }

        /// <summary>
        /// Version, id, change counter and local gravity all come from a single legal-data reply.
        /// </summary>
        public LegalData GetLegalData()
        {
            var response = (GetScaleLegalDataResponse)Product.Link.Send(new GetScaleLegalDataMessage(Address));
            return new LegalData(response.ScaleVersion, response.ScaleId, response.ChangeCounter, response.LocalGravity);
        }

        #endregion
    }
}
