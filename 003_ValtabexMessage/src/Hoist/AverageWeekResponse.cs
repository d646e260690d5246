/*
 * Carries one 16-bit value, AvgLiftWeek, as a Response telegram of the AverageWeek message type.
 * One constructor appends the word and assembles the message. The other reads the word back from
 * received bytes without calling CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class AverageWeekResponse : Message
    {
        #region CTOR
        public AverageWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort avgLiftWeek)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.AverageWeek);

            // The value is written as a word, so it must fit a ushort (0 to 65535).
            dataBytes.AddWord(avgLiftWeek);
            AvgLiftWeek = avgLiftWeek;

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public AverageWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            // A single GetWord covers the whole payload this class decodes.
            AvgLiftWeek = data.GetWord();
        }
        #endregion CTOR


        #region PROPERTIES
        public ushort AvgLiftWeek { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $"{base.ToString()}, AvgLiftWeek: {AvgLiftWeek}";
        }
    }
}
