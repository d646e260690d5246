using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    /// <summary>
    /// Status data of the lifter controller: weight, popup mask, service days, error mask and module setup.
    /// </summary>
    public class CommunicationDataMessage : Message
    {
        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public CommunicationDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);

            Weight = consumer.GetSignedDoubleWord();
            PopupMask = consumer.GetWord();
            ServiceRemDays = consumer.GetWord();
            ServiceStopDays = consumer.GetWord();
            ErrorMask = consumer.GetWord();
            ModuleSetup = consumer.GetWord();
        }
        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="weight">the weight</param>
        /// <param name="popupMask">the popup mask</param>
        /// <param name="serviceRemDays">the remaining days until service</param>
        /// <param name="serviceStopDays">the service stop days</param>
        /// <param name="errorMask">the error mask</param>
        /// <param name="moduleSetup">the module setup</param>
        public CommunicationDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, int weight, ushort popupMask, ushort serviceRemDays, ushort serviceStopDays, ushort errorMask, ushort moduleSetup)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.MESS_COMMUNICATION_DATA);

            temp.AddSignedDoubleWord(weight);
            Weight = weight;

            temp.AddWord(popupMask);
            PopupMask = popupMask;

            temp.AddWord(serviceRemDays);
            ServiceRemDays = serviceRemDays;

            temp.AddWord(serviceStopDays);
            ServiceStopDays = serviceStopDays;

            temp.AddWord(errorMask);
            ErrorMask = errorMask;

            temp.AddWord(moduleSetup);
            ModuleSetup = moduleSetup;

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// the weight
        /// </summary>
        public int Weight { get; private set; }

        /// <summary>
        /// the popup mask
        /// </summary>
        public ushort PopupMask { get; private set; }

        /// <summary>
        /// the remaining days until service
        /// </summary>
        public ushort ServiceRemDays { get; private set; }

        /// <summary>
        /// the service stop days
        /// </summary>
        public ushort ServiceStopDays { get; private set; }

        /// <summary>
        /// the error mask
        /// </summary>
        public ushort ErrorMask { get; private set; }

        /// <summary>
        /// the module setup
        /// </summary>
        public ushort ModuleSetup { get; private set; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Weight: {Weight}, PopupMask: {PopupMask}, ServiceRemDays: {ServiceRemDays}, ServiceStopDays: {ServiceStopDays}, ErrorMask: {ErrorMask}, ModuleSetup: {ModuleSetup}";
        }
    }
}
