/*
 * Builds or parses a request telegram whose payload is a single boolean. It also tells the
 * RequestMessage base which response type to expect and what attempt count and time value to use.
 * The sending constructor encodes the flag and then calls CreateMessage, while the parsing
 * constructor decodes it from received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHcBootloaderActiveMessage : RequestMessage
    {
        /// <summary>
        /// These are fixed overrides read by the base class, 3 attempts and 1000 ms, and they are
        /// the same for every instance.
        /// </summary>
        protected override int DefaultAttempts {
            get { return 3; }
            }
        protected override int DefaultTimeMs {
            get { return 1000; }
            }
        protected override Type DefaultResponse {
            get { return typeof(SetHcBootloaderActiveResponse); }
            }

        public SetHcBootloaderActiveMessage(DestinationAddress destinationAddress, bool Flag) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("004A38", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddBool(Flag);
            this.Flag = Flag;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHcBootloaderActiveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // dataBytes must already be a List<byte>, because the as cast yields null for any
            // other sequence and that null is then handed to the consumer.
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Flag = dataArray.GetBool();
        }

        public bool Flag { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"Flag: {Flag}";

            return baseString;
        }
    }
}
