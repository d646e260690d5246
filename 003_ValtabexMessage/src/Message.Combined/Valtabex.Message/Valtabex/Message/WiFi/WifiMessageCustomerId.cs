using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing customer id.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiMessageCustomerId : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// The length of the customer id.
        /// </summary>
        public const int CustomerIdLength = 6;

        private const int CustomerIdLengthWithNull = CustomerIdLength + 1;

        /// <summary>
        /// Create a Wifi message for getting customer id.
        /// </summary>
        /// <param name="destination">Address of device to send to.</param>
        /// <param name="source">Source address.</param>
        /// <param name="controlByte">The control byte to designate the getter of customer id.</param>
        public WifiMessageCustomerId(DestinationAddress destination, SourceAddress source, byte controlByte)
            : base(destination, source)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_CUSTOMER_ID);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message for setting customer id.
        /// </summary>
        /// <param name="destination">Address of device to send to.</param>
        /// <param name="source">Source address.</param>
        /// <param name="controlByte">The control byte to designate the setter of customer id.</param>
        /// <param name="customerId">The customer id to set</param>
        public WifiMessageCustomerId(DestinationAddress destination, SourceAddress source, byte controlByte, string customerId)
            : base(destination, source)
        {
            if (customerId.Length > CustomerIdLength)
            {
                throw new ArgumentException(string.Format("Customer ID is of length {0}, but only {1} bytes are allowed in it", customerId.Length, CustomerIdLength));
            }

            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_CUSTOMER_ID);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;

            // add padding to ensure we always get CustomerIdLengthWithNull bytes
            dataBytes.AddString(customerId, CustomerIdLengthWithNull);
            CustomerId = customerId;

            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message containing customer id.
        /// </summary>
        /// <param name="destination">Address of device to send to.</param>
        /// <param name="source">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be at first the control byte followed
        ///                         by the 6 char long customer id. Last char of customer id is allways a 0.
        ///                         Control byte is always the first byte sent.</param>
        public WifiMessageCustomerId(DestinationAddress destination, SourceAddress source, IEnumerable<byte> dataBytes)
            : base(destination, source)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte> ?? dataBytes.ToList();
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            CustomerId = Encoding.ASCII.GetString(data.GetByteArray(CustomerIdLength).ToArray());
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// Gets the Customer Id. Always 6 char long.
        /// </summary>
        public string CustomerId { get; private set; }
    }
}
