/*
 * Builds or parses the sound telegram in a NormalListenerMessage payload. The payload holds a
 * count and a level as single bytes, followed by on and off times as 16-bit words. The building
 * constructor appends the four values and calls CreateMessage. The parsing constructor reads them
 * back in the same order without calling it.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SoundMessage : Message
    {
        public SoundMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte soundCount, byte soundLevel, ushort soundOn, ushort soundOff)
            : base(destinationAddress, sourceAddress)
        {
            // Fields go in as byte, byte, word, word, and the parsing constructor relies on that
            // exact sequence.
            var dc = new DataArrayCreator(MessageType.NormalListenerMessage);
            dc.AddByte(soundCount);
            SoundCount = soundCount;
            dc.AddByte(soundLevel);
            SoundLevel = soundLevel;
            dc.AddWord(soundOn);
            SoundOn = soundOn;
            dc.AddWord(soundOff);
            SoundOff = soundOff;
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SoundMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            SoundCount = dc.GetByte();
            SoundLevel = dc.GetByte();
            // SoundOn and SoundOff are read as 16-bit values, so each one ranges from 0 to 65535.
            SoundOn = dc.GetWord();
            SoundOff = dc.GetWord();
        }

        public byte SoundCount { get; private set; }

        public byte SoundLevel { get; private set; }

        public ushort SoundOn { get; private set; }

        public ushort SoundOff { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, SoundCount: {1}, SoundLevel: {2}, SoundOn: {3}, SoundOff: {4}", base.ToString(), SoundCount, SoundLevel, SoundOn, SoundOff);
        }
    }
}
