/*
 * Builds and parses the request that sends a serial string of up to 24 characters, and its empty
 * reply. The sending constructor checks the length, appends the string after the type code, and
 * calls CreateMessage. The parser reads the string back, passing the same limit to GetString.
 * Defaults are three attempts of 1000 ms, with SetHoistSerialResponse expected.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetHoistSerialMessage : RequestMessage
    {
        /// <summary>
        /// Shared by both directions: it is the length check when sending and the length argument
        /// to GetString when parsing.
        /// </summary>
        private const int MaxLength = 24;

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetHoistSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo) : this(destinationAddress, serialNo)
        {
            // Assigned after the chained constructor has already called CreateMessage.
            SourceAddress = sourceAddress;
        }
        
        public SetHoistSerialMessage(DestinationAddress destinationAddress, string serialNo) : base(destinationAddress)
        {
            // Validation happens before any bytes are built. A 25-character string throws
            // ArgumentException while 24 passes, and a null serialNo throws NullReferenceException
            // here. Length counts UTF-16 characters, not encoded bytes.
            if (serialNo.Length > MaxLength)
            {
                throw new ArgumentException("Length of string is " + serialNo.Length + ", but max length is " + MaxLength);
            }
            
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_HOIST_SERIAL);
            
            dataArrayCreator.AddString(serialNo);
            SerialNo = serialNo;

            // Here TelegramType is set before DataBytes; both assignments only need to precede
            // CreateMessage.
            TelegramType = TelegramType.Normal;

            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public SetHoistSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            // The string is read with the same MaxLength used when sending. DataBytes is null when
            // the input is not a List<byte>.
            SerialNo = dataArrayConsumer.GetString(MaxLength);
        }
        
        public string SerialNo { get; private set; }

        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetHoistSerialResponse);
    }

    public class SetHoistSerialResponse : Message
    {
        public SetHoistSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            // The reply carries only the type code; the serial is not echoed.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_HOIST_SERIAL);
            DataBytes = dataArrayCreator.DataBytes;
            
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <summary>
        /// Wraps the received bytes only; nothing is decoded and CreateMessage is not called.
        /// </summary>
        public SetHoistSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
