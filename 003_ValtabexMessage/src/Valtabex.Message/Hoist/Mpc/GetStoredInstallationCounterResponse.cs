/*
 * Reply to the installation counter request. It holds three uint values in InstallationCounter and
 * maps them to and from the payload of MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER. Sending code
 * uses the array constructor, which validates the values, encodes them and calls CreateMessage.
 * Receiving code passes the raw bytes to the second constructor, which decodes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredInstallationCounterResponse : Message
    {
        private const int InstallationCounterMaxLength = 3;

        public GetStoredInstallationCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] InstallationCounter) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER, TelegramType);
            // Guards the fixed layout: an array of four or two values throws ArgumentException,
            // and the message names both the actual and the expected length.
            if (InstallationCounter.Length != InstallationCounterMaxLength)
            {
                throw new ArgumentException($"{nameof(InstallationCounter)} has length of {InstallationCounter.Length}, the expected length is {InstallationCounterMaxLength}");
            }
            foreach (var value in InstallationCounter)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The property keeps the caller's array reference rather than a copy, so later changes
            // to that array show through InstallationCounter.
            this.InstallationCounter = InstallationCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredInstallationCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The consumer is asked for exactly three double words, and they are turned into a
            // uint array.
            InstallationCounter = dataArrayConsumer.GetDoubleWordArray(InstallationCounterMaxLength).ToArray();
        }
          
        /// <summary>
        /// The text "3" mirrors InstallationCounterMaxLength.
        /// </summary>
        [Description("3")]
        public uint[] InstallationCounter {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"InstallationCounter: {String.Join(", ", InstallationCounter)}";
        }
    }
}
