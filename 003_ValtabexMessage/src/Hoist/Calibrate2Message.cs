/*
 * Builds and reads the second calibration telegram, whose payload after the message type is a
 * margin word, a weight-count byte and exactly eight tacho-position words. The outgoing
 * constructor checks the count, writes the fields in that order and then calls CreateMessage; the
 * receiving constructor reads the same fields back in the same order from given bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist
{
    public class Calibrate2Message : Message
    {
        #region CTOR
        public Calibrate2Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort margin, byte noOfWeights, IEnumerable<ushort> tachoPosition)
            : base(destinationAddress, sourceAddress)
        {
            TachoPosition = tachoPosition as List<ushort> ?? tachoPosition?.ToList();

            // Eight positions are required; for example a list of seven throws here, before any
            // bytes are written.
            if (TachoPosition.Count() != 8)
            {
                throw new ArgumentException($"Length of tachoPosition array is {TachoPosition.Count()}, while expected length is 8");
            }

            var dataBytes = new DataArrayCreator(MessageType.Calibrate2);

            dataBytes.AddWord(margin);
            Margin = margin;
            dataBytes.AddByte(noOfWeights);
            NoOfWeights = noOfWeights;
            // Writes the caller's positions, in order, after the margin and weight count.
            dataBytes.AddWordArray(tachoPosition);

            DataBytes = dataBytes.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public Calibrate2Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
               : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            var tmp = new DataArrayConsumer(DataBytes);

            Margin = tmp.GetWord();
            NoOfWeights = tmp.GetByte();

            var list = new List<ushort>();
            // Always reads eight words, matching the fixed count enforced when sending.
            for (var i = 0; i < 8; i++)
            {
                list.Add(tmp.GetWord());
            }

            TachoPosition = list;
        }
        #endregion CTOR


        #region PROPERTIES
        public ushort Margin { get; set; }

        public byte NoOfWeights { get; private set; }

        public IEnumerable<ushort> TachoPosition { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            // Joins the positions so ToString shows them inside braces, for example {1, 2, 3,
            // ...}.
            var pos = string.Join(", ", TachoPosition);
            return $"{base.ToString()}, Margin {Margin}, NoOfWeights: {NoOfWeights}, TachoPosition: {{{pos}}}";
        }
    }
}
