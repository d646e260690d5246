/*
 * Holds one snapshot of lift state: motor handler and controller states, load as watts and grams,
 * position, and the top switch, strap and wrong-direction flags. The constructor fills every
 * field, but the fields stay public and writable, so a holder can change them afterwards.
 */
using Valtabex.Message.Enums.Sc;
using System;

namespace Valtabex.Core.Model
{
    public class ScLiftStatus
    {
        public ScLiftStatus(MotorHandlerState motorHandlerState, MotorHandlerStatus motorHandlerStatus,
            MotorControllerState motorControllerState, UInt16 loadWatt, UInt32 loadGramFromWatt,
            UInt16 positionMillimeters, bool topSwitchActivated, bool strapLoaded, bool wrongDirectionDetected)
        {
            MotorHandlerState = motorHandlerState;
            MotorHandlerStatus = motorHandlerStatus;
            MotorControllerState = motorControllerState;
            LoadWatt = loadWatt;
            LoadGramFromWatt = loadGramFromWatt;
            PositionMillimeters = positionMillimeters;
            TopSwitchActivated = topSwitchActivated;
            StrapLoaded = strapLoaded;
            WrongDirectionDetected = wrongDirectionDetected;
        }
        public MotorHandlerState MotorHandlerState;
        public MotorHandlerStatus MotorHandlerStatus;
        public MotorControllerState MotorControllerState;
        /// <summary>
        /// LoadWatt is UInt16, so it cannot exceed 65535, while LoadGramFromWatt below is UInt32
        /// and can go higher.
        /// </summary>
        public UInt16 LoadWatt;
        public UInt32 LoadGramFromWatt;
        public UInt16 PositionMillimeters;
        public bool TopSwitchActivated;
        public bool StrapLoaded;
        public bool WrongDirectionDetected;
    }
}
