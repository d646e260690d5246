/*
 * Builds or parses a request telegram whose whole payload is one HoistSpecialMode value encoded as
 * a byte, and names SetHoistSpecialModeResponse as the expected reply. The sending constructor
 * encodes the mode and calls CreateMessage. The parsing constructor decodes the mode from received
 * bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHoistSpecialModeMessage : RequestMessage
    {
        /// <summary>
        /// These are fixed values for the RequestMessage base: 3 attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts {
            get { return 3; }
            }
        protected override int DefaultTimeMs {
            get { return 1000; }
            }
        protected override Type DefaultResponse {
            get { return typeof(SetHoistSpecialModeResponse); }
            }

        public SetHoistSpecialModeMessage(DestinationAddress destinationAddress, HoistSpecialMode HoistSpecialMode) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("004E20", System.Globalization.NumberStyles.HexNumber), TelegramType);

            // The mode goes out as a single byte, so a mode whose numeric value exceeds 255 does
            // not round-trip.
            dataArray.AddByte((byte)HoistSpecialMode);
            this.HoistSpecialMode = HoistSpecialMode;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHoistSpecialModeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // The cast is not validated, so a byte with no matching HoistSpecialMode member still
            // produces a value, and ToString prints it as its number.
            HoistSpecialMode = (HoistSpecialMode) dataArray.GetByte();
        }

        public HoistSpecialMode HoistSpecialMode { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"HoistSpecialMode: {HoistSpecialMode}";

            return baseString;
        }
    }
}
