/*
 * Snapshot of lift readings (state, load, position and three flags), copied unchanged from the
 * constructor into public fields. Because the fields are writable, an instance can change after it
 * is built.
 */
namespace Valtabex.Core.Model
{
    using Valtabex.Message.Enums;

    public class LiftStatus
    {
        public LiftState LiftState;
        public ushort LoadWatt;
        /// <summary>
        /// Two gram readings are kept side by side; nothing here relates them to each other or to
        /// LoadWatt.
        /// </summary>
        public uint LoadGramFromWatt;
        public uint LoadGram;
        public ushort PositionMillimeters;
        public bool WrongDirectionDetected;
        public bool TopSwitchActivated;
        public bool StrapLoaded;

        public LiftStatus(LiftState liftState,
                          ushort loadWatt,
                          uint loadGramFromWatt,
                          uint loadGram,
                          ushort positionMillimeters,
                          bool wrongDirectionDetected,
                          bool topSwitchActivated,
                          bool strapLoaded)
        {
            LiftState = liftState;
            LoadWatt = loadWatt;
            LoadGramFromWatt = loadGramFromWatt;
            LoadGram = loadGram;
            PositionMillimeters = positionMillimeters;
            WrongDirectionDetected = wrongDirectionDetected;
            TopSwitchActivated = topSwitchActivated;
            StrapLoaded = strapLoaded;
        }
    }
}
