/*
 * Turns one received frame, given as a byte sequence, into a typed hoist message object.
 * NormalTelegram reads the source address from byte 2 and the destination address from byte 3,
 * asks GetMessageType for the message kind, and then picks exactly one concrete class in a single
 * switch. Every branch returns at once, and all but the WiFi response case pass the payload from
 * StripMessageBytes to the constructor and then store the whole frame in MessageBytes. Kinds the
 * switch does not list fall to the default branch, which builds an UnknownMessage instead of
 * throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;


namespace Valtabex.Message.HoistParser
{
    public static partial class MessageParser
    {
        /// <summary>
        /// Builds the message object for one frame. The frame must hold at least four bytes,
        /// because indices 2 and 3 are read before anything else. A null sequence fails inside
        /// ToList with ArgumentNullException. isMpcMessage defaults to false and is used only as
        /// the second argument to GetMessageType, so it can change which MessageType the switch
        /// sees but not how the addresses are read. The declared result is Hoist.Message, so every
        /// class constructed below must convert implicitly to that type for the method to compile.
        /// </summary>
        public static Hoist.Message NormalTelegram(IEnumerable<byte> messageBytes, bool isMpcMessage = false)
        {
            // The as cast reuses the caller's own instance when a List<byte> is passed, so no copy
            // is made and that same list later ends up in MessageBytes. Any other sequence, such
            // as an array or a lazy query, is enumerated exactly once into a new list. Working on
            // one list gives indexed access for the header reads and lets the same list go to both
            // GetMessageType and StripMessageBytes without enumerating the input again.
            var messageBytesList = messageBytes as List<byte> ?? messageBytes.ToList();

            // Byte 2 of the frame is the sender. The explicit cast from byte to the enum does no
            // range check, so a value that matches no named SourceAddress member still comes
            // through as a plain numeric enum value. For example, a frame whose index 2 holds 7
            // yields (SourceAddress)7, whatever names the enum defines.
            var messageSourceAddress = (SourceAddress) messageBytesList[2];
            // Byte 3 is the receiver, cast the same unchecked way. With a three-byte frame the
            // read of index 2 succeeds but this read throws ArgumentOutOfRangeException, so
            // GetMessageType and the switch are never reached. Both addresses come from fixed
            // offsets before the kind is known, so every branch below relies on the same header
            // layout.
            var messageDestinationAddress = (DestinationAddress) messageBytesList[3];

            // The whole frame, not a stripped copy, goes to GetMessageType together with the flag,
            // and the MessageType it returns picks the branch. C# rejects duplicate case labels,
            // so each MessageType member can lead to only one class. The order of the cases and
            // the region markers have no effect on which branch runs.
            switch (GetMessageType(messageBytesList, isMpcMessage))
            {
                #region GEN 3
                
                // Every case follows one shape: the constructor takes the destination first and
                // the source second, which is the reverse of the order they were read in, followed
                // by the payload from StripMessageBytes. The object initializer that sets
                // MessageBytes runs only after the constructor returns, so constructor code has
                // the stripped payload but not the full frame.
                case MessageType.MESS_WIFI_WIFI_INFO:
                    // StripMessageBytes runs as the third argument, before the object exists, and
                    // receives the same list instance that the initializer then assigns to
                    // MessageBytes.
                    return new Hoist.ThirdGen.GetWiFiInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) {MessageBytes = messageBytesList};
                
                // This WiFi status label maps to a ThirdGen class. The MPC region has its own WiFi
                // status label that builds Hoist.Mpc.GetWifiStatusMessage. The two are separate
                // enum members and never share a branch, so the class a caller gets depends only
                // on what GetMessageType returned.
                case MessageType.MESS_WIFI_STATUS:
                    return new Hoist.ThirdGen.GetWiFiStatusMessageGen3(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) {MessageBytes = messageBytesList};
                
                // The IP status label here builds a ThirdGen class. The MPC region routes
                // MPC_MESSAGE_GET_WIFI_IP_STATUS to a different class under Hoist.Mpc.
                case MessageType.MESS_WIFI_IP_STATUS:
                    return new Hoist.ThirdGen.GetIpStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The payload is handed over as StripMessageBytes returns it. Nothing in this
                // method checks or computes a checksum for this or any other kind.
                case MessageType.MESS_GET_FLASH_CRC:
                    return new Hoist.ThirdGen.GetFlashCrcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // This is the first label in the region that maps to the SharedThirdGenMpc
                // namespace instead of ThirdGen. The namespace is fixed per case, not per group of
                // related labels: scale, trainer, move and several counter labels below use
                // SharedThirdGenMpc while their neighbours stay in ThirdGen. Code that tests the
                // runtime type of the result must therefore look for the exact class named in the
                // case.
                case MessageType.MESS_SCALE_WEIGHT_TO_ADC:
                    return new Hoist.SharedThirdGenMpc.ScaleWeightToAdcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The save and get timed-flag labels both build ThirdGen classes. Each label has
                // its own class, so a request and its counterpart are never folded into one object
                // here.
                case MessageType.MESS_SAVE_TIMED_FLAG:
                    return new Hoist.ThirdGen.SaveTimedFlagMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_TIMED_FLAG:
                    return new Hoist.ThirdGen.GetTimedFlagMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The four trainer labels, adjust target, set target, get state and action, all
                // build SharedThirdGenMpc classes.
                case MessageType.MESS_ADJUST_TRAINER_TARGET:
                    return new Hoist.SharedThirdGenMpc.AdjustTrainerTargetMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_TRAINER_TARGET:
                    return new Hoist.SharedThirdGenMpc.SetTrainerTargetMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_TRAINER_STATE:
                    return new Hoist.SharedThirdGenMpc.GetTrainerStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_TRAINER_ACTION:
                    return new Hoist.SharedThirdGenMpc.TrainerActionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // From here through the debug measurement label, every scale label builds a
                // SharedThirdGenMpc class. That is fifteen consecutive cases, plus the
                // weight-to-ADC label above. Moving one of them to another namespace changes the
                // runtime type returned for that label and nothing else in this method.
                case MessageType.MESS_RESTART_SCALE:
                    return new Hoist.SharedThirdGenMpc.RestartScaleMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_CLEAR_SCALE_CONFIGURATION:
                    return new Hoist.SharedThirdGenMpc.ClearScaleConfigurationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The legal-data label gets the same stripped payload as the others. This method
                // does not check the payload's size or contents for any kind.
                case MessageType.MESS_GET_SCALE_LEGAL_DATA:
                    return new Hoist.SharedThirdGenMpc.GetScaleLegalDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_SCALE_ID:
                    return new Hoist.SharedThirdGenMpc.SetScaleIdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_TARE_SCALE:
                    return new Hoist.SharedThirdGenMpc.TareScaleMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The scale zero and gain calibration labels are separate from MESS_CALIBRATE_ZERO
                // further down. That one builds a ThirdGen class, so the two zero calibrations
                // produce objects of different namespaces.
                case MessageType.MESS_CALIBRATE_SCALE_ZERO:
                    return new Hoist.SharedThirdGenMpc.CalibrateScaleZeroMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_CALIBRATE_SCALE_GAIN:
                    return new Hoist.SharedThirdGenMpc.CalibrateScaleGainMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Unlock and lock are separate labels with separate classes, both in
                // SharedThirdGenMpc.
                case MessageType.MESS_UNLOCK_SCALE:
                    return new Hoist.SharedThirdGenMpc.UnlockScaleMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_SCALE_CAPACITY:
                    return new Hoist.SharedThirdGenMpc.SetScaleCapacityMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_SCALE_POSITION:
                    return new Hoist.SharedThirdGenMpc.SetScalePositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The local-gravity and calibration-gravity labels follow the same pattern. Any
                // value decoding is left to the constructed classes, because this method only
                // routes bytes.
                case MessageType.MESS_SET_SCALE_LOCAL_GRAVITY:
                    return new Hoist.SharedThirdGenMpc.SetScaleLocalGravityMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_SCALE_CALIBRATION_GRAVITY:
                    return new Hoist.SharedThirdGenMpc.SetScaleCalibrationGravityMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_LOCK_SCALE:
                    return new Hoist.SharedThirdGenMpc.LockScaleMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The plain and debug measurement labels are distinct MessageType members, so the
                // two kinds can never reach the same class.
                case MessageType.MESS_GET_SCALE_MEASUREMENT:
                    return new Hoist.SharedThirdGenMpc.GetScaleMeasurementMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_SCALE_DEBUG_MEASUREMENT:
                    return new Hoist.SharedThirdGenMpc.GetScaleDebugMeasurementMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // From the error counter onward the region switches back mostly to ThirdGen
                // classes, with SharedThirdGenMpc appearing only for the specific labels that name
                // it.
                case MessageType.MESS_ERROR_COUNTER:
                    return new Hoist.ThirdGen.ErrorCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The EEPROM read and write labels both build ThirdGen classes with identical
                // argument handling. Which way the data flows is not decided here, because this
                // method only picks the class.
                case MessageType.MESS_READ_FROM_EEPROM:
                    return new Hoist.ThirdGen.ReadFromEepromMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_WRITE_TO_EEPROM:
                    return new Hoist.ThirdGen.WriteToEepromMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList};
                
                case MessageType.MESS_AUX_DATA:
                    return new Hoist.ThirdGen.AuxDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_AUX_OVER_CURRENT:
                    return new Hoist.ThirdGen.AuxOverCurrentMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The average-week label builds a SharedThirdGenMpc class, as does the last-week
                // label further down, while the battery-reset label right after goes to ThirdGen.
                case MessageType.MESS_AVERAGE_WEEK:
                    return new Hoist.SharedThirdGenMpc.AverageWeekMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_BATTERY_RESET:
                    return new Hoist.ThirdGen.BatteryResetMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The brake labels, set brake here and test brake later, each build their own
                // ThirdGen class.
                case MessageType.MESS_SET_BRAKE:
                    return new Hoist.ThirdGen.SetBrakeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The five calibration labels, 2, load, position, result and zero, all build
                // ThirdGen classes. Their payloads come only from StripMessageBytes, never from
                // the header bytes read earlier.
                case MessageType.MESS_CALIBRATE_2:
                    return new Hoist.ThirdGen.Calibrate2Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_CALIBRATE_LOAD:
                    return new Hoist.ThirdGen.CalibrateLoadMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_CALIBRATE_POSITION:
                    return new Hoist.ThirdGen.CalibratePositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_CALIBRATE_RESULT:
                    return new Hoist.ThirdGen.CalibrateResultMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList};
                
                case MessageType.MESS_CALIBRATE_ZERO:
                    return new Hoist.ThirdGen.CalibrateZeroMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The clear-counters label builds a ThirdGen class. The MPC and Deport Control
                // regions reset their stored counters through their own SET_STORED labels instead.
                case MessageType.MESS_CLEAR_COUNTERS:
                    return new Hoist.ThirdGen.ClearCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_COMMUNICATION_DATA:
                    return new Hoist.ThirdGen.CommunicationDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Current-module-error and module-error, further down, are separate labels with
                // separate ThirdGen classes.
                case MessageType.MESS_CURRENT_MODULE_ERROR:
                    return new Hoist.ThirdGen.CurrentModuleErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_DEBUG:
                    return new Hoist.ThirdGen.DebugMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Drive-to-position is a ThirdGen class. Position-related labels elsewhere, such
                // as set position and the stored tacho position labels, each build different
                // classes.
                case MessageType.MESS_DRIVE_TO_POSITION:
                    return new Hoist.ThirdGen.DriveToPositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_EVENT:
                    return new Hoist.ThirdGen.EventMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // GET_ADC builds a ThirdGen class, but the raw ADC label further down builds a
                // SharedThirdGenMpc one. The gain and offset get and set labels are both ThirdGen.
                case MessageType.MESS_GET_ADC:
                    return new Hoist.ThirdGen.GetAdcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_ADC_GAIN_OFFSET:
                    return new Hoist.ThirdGen.GetAdcGainOffsetMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_BATTERY_VOLTAGE:
                    return new Hoist.ThirdGen.GetBatteryVoltageMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList};
                
                // The EE counter get and set labels are both ThirdGen. For EE parameters the get
                // label builds a SharedThirdGenMpc class and the set label a ThirdGen one, so the
                // two halves of that pair come from different namespaces.
                case MessageType.MESS_GET_EE_COUNTER:
                    return new Hoist.ThirdGen.GetEeCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_EE_PARAMETER:
                    return new Hoist.SharedThirdGenMpc.GetEeParameterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Heavy lift, hoist ID and hoist serial getters build SharedThirdGenMpc classes.
                // Among the matching setters, the hoist ID setter is SharedThirdGenMpc and the
                // hoist serial setter is ThirdGen.
                case MessageType.MESS_GET_HEAVY_LIFT:
                    return new Hoist.SharedThirdGenMpc.GetHeavyLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_HOIST_ID:
                    return new Hoist.SharedThirdGenMpc.GetHoistIdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_HOIST_SERIAL:
                    return new Hoist.SharedThirdGenMpc.GetHoistSerialMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // GET_LOG and the five LOG_ labels further down all build ThirdGen classes, each
                // in its own case.
                case MessageType.MESS_GET_LOG:
                    return new Hoist.ThirdGen.GetLogMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Both GET_PARAMETER and the bare PARAMETER label build ThirdGen classes. They are
                // distinct enum members and produce different classes.
                case MessageType.MESS_GET_PARAMETER:
                    return new Hoist.ThirdGen.GetParameterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_POWER:
                    return new Hoist.ThirdGen.GetPowerMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_SERIAL:
                    return new Hoist.ThirdGen.GetSerialMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // GET_SERVICE builds a SharedThirdGenMpc class. The related SET_SERVICE label
                // builds a ThirdGen one.
                case MessageType.MESS_GET_SERVICE:
                    return new Hoist.SharedThirdGenMpc.GetServiceMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_STATE:
                    return new Hoist.ThirdGen.GetStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_SWITCH:
                    return new Hoist.ThirdGen.GetSwitchMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The time getter and the time setter further down are both ThirdGen. The MPC and
                // Deport Control regions use their own RTC labels instead.
                case MessageType.MESS_GET_TIME:
                    return new Hoist.ThirdGen.GetTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Total lift and weight getters build SharedThirdGenMpc classes.
                case MessageType.MESS_GET_TOTAL_LIFT:
                    return new Hoist.SharedThirdGenMpc.GetTotalLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_GET_WEIGHT:
                    return new Hoist.SharedThirdGenMpc.GetWeightMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Identify and installation info build ThirdGen classes, and so does the
                // installation-motor setter further down. The MPC region has separate installation
                // motor settings labels.
                case MessageType.MESS_IDENTIFY:
                    return new Hoist.ThirdGen.IdentifyMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_INSTALLATION_INFO:
                    return new Hoist.ThirdGen.InstallationInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The keep-alive label builds a SharedThirdGenMpc class and, like every other
                // case, gets the stripped payload even when that payload is empty.
                case MessageType.MESS_KEEP_ALIVE:
                    return new Hoist.SharedThirdGenMpc.KeepAliveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_LAST_WEEK:
                    return new Hoist.SharedThirdGenMpc.LastWeekMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The log end, item, lift, seek and start labels each build their own ThirdGen
                // class, so a sequence of log frames yields a sequence of differently typed
                // objects.
                case MessageType.MESS_LOG_END:
                    return new Hoist.ThirdGen.LogEndMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_LOG_ITEM:
                    return new Hoist.ThirdGen.LogItemMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_LOG_LIFT:
                    return new Hoist.ThirdGen.LogLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_LOG_SEEK:
                    return new Hoist.ThirdGen.LogSeekMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_LOG_START:
                    return new Hoist.ThirdGen.LogStartMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Module setup builds a SharedThirdGenMpc class, while module error just below
                // builds a ThirdGen one.
                case MessageType.MESS_MODULE_SETUP:
                    return new Hoist.SharedThirdGenMpc.ModuleSetupMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_MODULE_ERROR:
                    return new Hoist.ThirdGen.ModuleErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The four move labels all build SharedThirdGenMpc classes, and so does STOP_MOVE
                // further down. PAUSE_MOVE and STEP_FORWARD build ThirdGen classes.
                case MessageType.MESS_MOVE_BACKWARD:
                    return new Hoist.SharedThirdGenMpc.MoveBackwardMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_MOVE_DOWN:
                    return new Hoist.SharedThirdGenMpc.MoveDownMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_MOVE_FORWARD:
                    return new Hoist.SharedThirdGenMpc.MoveForwardMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_MOVE_UP:
                    return new Hoist.SharedThirdGenMpc.MoveUpMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_PARAMETER:
                    return new Hoist.ThirdGen.ParameterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_PAUSE_MOVE:
                    return new Hoist.ThirdGen.PauseMoveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // This label is kept as written and maps to a ThirdGen class like its neighbours.
                case MessageType.MESS_PDA_FUNCTION:
                    return new Hoist.ThirdGen.PdaFunctionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // POPUP and POPUP_EX build two different ThirdGen classes. The MPC region has its
                // own popup label that builds a Hoist.Mpc class.
                case MessageType.MESS_POPUP:
                    return new Hoist.ThirdGen.PopupMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_POPUP_EX:
                    return new Hoist.ThirdGen.PopupExMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_POSITION:
                    return new Hoist.ThirdGen.PositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_POWER:
                    return new Hoist.ThirdGen.PowerMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The PWM and PWM direction labels build separate ThirdGen classes.
                case MessageType.MESS_PWM:
                    return new Hoist.ThirdGen.PwmMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_PWM_DIRECTION:
                    return new Hoist.ThirdGen.PwmDirectionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // RAW_ADC is the only ADC label in this region that builds a SharedThirdGenMpc
                // class.
                case MessageType.MESS_RAW_ADC:
                    return new Hoist.SharedThirdGenMpc.RawAdcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Read-service-event, service-event and service-log-info are three separate
                // ThirdGen classes. The service remind and stop labels further down are two more.
                case MessageType.MESS_READ_SERVICE_EVENT:
                    return new Hoist.ThirdGen.ReadServiceEventMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_RELAY:
                    return new Hoist.ThirdGen.SetRelayMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The sanity label follows the common pattern, and its payload goes unchecked to
                // the constructor.
                case MessageType.MESS_SANITY:
                    return new Hoist.ThirdGen.SanityMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SERVICE_EVENT:
                    return new Hoist.ThirdGen.ServiceEventMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SERVICE_LOG_INFO:
                    return new Hoist.ThirdGen.ServiceLogInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_ADC_GAIN_OFFSET:
                    return new Hoist.ThirdGen.SetAdcGainOffsetMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The set-default label builds a ThirdGen class. The MPC and Deport Control
                // regions have their own DEFAULT_SETTINGS labels, which build classes in their own
                // namespaces.
                case MessageType.MESS_SET_DEFAULT:
                    return new Hoist.ThirdGen.SetDefaultMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_EE_COUNTER:
                    return new Hoist.ThirdGen.SetEeCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_EE_PARAMETER:
                    return new Hoist.ThirdGen.SetEeParameterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The hoist ID setter is SharedThirdGenMpc, while the hoist serial setter right
                // after it is ThirdGen.
                case MessageType.MESS_SET_HOIST_ID:
                    return new Hoist.SharedThirdGenMpc.SetHoistIdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_HOIST_SERIAL:
                    return new Hoist.ThirdGen.SetHoistSerialMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_INSTALLATION_MOTOR:
                    return new Hoist.ThirdGen.SetInstallationMotorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The position and power setters build ThirdGen classes, separate from the
                // position and power labels above that carry no SET prefix.
                case MessageType.MESS_SET_POSITION:
                    return new Hoist.ThirdGen.SetPositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_POWER:
                    return new Hoist.ThirdGen.SetPowerMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_SERIAL:
                    return new Hoist.ThirdGen.SetSerialMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_SERVICE:
                    return new Hoist.ThirdGen.SetServiceMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The system ID setter builds a ThirdGen class.
                case MessageType.MESS_SET_SYSTEM_ID:
                    return new Hoist.ThirdGen.SetSystemIdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SET_TIME:
                    return new Hoist.ThirdGen.SetTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The show-parameters label is distinct from GET_PARAMETER and PARAMETER and gets
                // its own class.
                case MessageType.MESS_SHOW_PARAMETERS:
                    return new Hoist.ThirdGen.ShowParametersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The slave command, data and sync labels build ThirdGen classes. SLAVE_STATE,
                // placed after the WiFi block, does too.
                case MessageType.MESS_SLAVE_COMMAND:
                    return new Hoist.ThirdGen.SlaveCommandMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SLAVE_DATA:
                    return new Hoist.ThirdGen.SlaveDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SLAVE_SYNC:
                    return new Hoist.ThirdGen.SlaveSyncMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SOUND:
                    return new Hoist.ThirdGen.SoundMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SERVICE_REMIND:
                    return new Hoist.ThirdGen.ServiceRemindMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SERVICE_STOP:
                    return new Hoist.ThirdGen.ServiceStopMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The stat-clear and status labels build separate ThirdGen classes.
                case MessageType.MESS_STAT_CLEAR:
                    return new Hoist.ThirdGen.StatClearMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_STATUS:
                    return new Hoist.ThirdGen.StatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_STEP_FORWARD:
                    return new Hoist.ThirdGen.StepForwardMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_STOP_MOVE:
                    return new Hoist.SharedThirdGenMpc.StopMoveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The strap-data label builds a ThirdGen class. The MPC region reads strap inputs
                // through its own label and class.
                case MessageType.MESS_STRAP_DATA:
                    return new Hoist.ThirdGen.StrapDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_SYSTEM_TEST:
                    return new Hoist.ThirdGen.SystemTestMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The bare TARE label builds a SharedThirdGenMpc class that is distinct from the
                // one for TARE_SCALE above.
                case MessageType.MESS_TARE:
                    return new Hoist.SharedThirdGenMpc.TareMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_TEST_BRAKE:
                    return new Hoist.ThirdGen.TestBrakeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The three TM labels, clear, in and set, each build a ThirdGen class.
                case MessageType.MESS_TM_CLEAR:
                    return new Hoist.ThirdGen.TmClearMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_TM_IN:
                    return new Hoist.ThirdGen.TmInMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_TM_SET:
                    return new Hoist.ThirdGen.TmSetMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // The turn-off label is an ordinary case, so building the object here causes
                // nothing beyond the constructor running.
                case MessageType.MESS_TURNOFF:
                    return new Hoist.ThirdGen.TurnoffMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // GET_VERSION and WEIGHING are the last ThirdGen cases before the WiFi block.
                case MessageType.MESS_GET_VERSION:
                    return new Hoist.ThirdGen.GetVersionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_WEIGHING:
                    return new Hoist.ThirdGen.WeighingMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                //------------------------------- WiFi Commands ---------------------------------------------
                
                case MessageType.MESS_WIFI_AP_SSID:
                    // The classes in the WiFi block are written without a Hoist prefix. The using
                    // directive for Valtabex.Message.WiFi is in scope for them, and apart from the
                    // WiFi response case they follow the same argument and initializer pattern.
                    return new WifiMessageSsid(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_AREA:
                    return new WifiMessageArea(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_BAND:
                    return new WifiMessageBand(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_CONFIG_PASSWORD:
                    // The config-password label gets its payload as StripMessageBytes returns it.
                    // The full frame, including that payload, is also kept in MessageBytes.
                    return new WifiMessageConfigPassword(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_DNS:
                    return new WifiMessageDns(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The EAP method label builds WifiMessageEap. The EAP username and password labels
                // near the end of the block build their own classes.
                case MessageType.MESS_WIFI_EAP_METHOD:
                    return new WifiMessageEap(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_GATE_WAY:
                    return new WifiMessageGateway(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                // Host IP, host URL and host port are three separate labels with three separate
                // WiFi classes.
                case MessageType.MESS_WIFI_HOST_IP:
                    return new WifiMessageHostIp(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_HOST_URL:
                    return new WifiMessageHostUrl(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MESS_WIFI_HOST_PORT:
                    return new WifiMessageHostPort(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_IP:
                    return new WifiMessageIp(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_PROTECTION:
                    return new WifiMessageProtection(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_SUB_NET:
                    return new WifiMessageSubnet(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The WEP key and WPA PSK labels each build their own class. The MPC region has a
                // separate WPA PSK get/set pair.
                case MessageType.MESS_WIFI_WEP_KEY:
                    return new WifiMessageWep(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_WPA_PSK:
                    return new WifiMessageWpaPsk(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // This is the only case in the switch that does not call StripMessageBytes and
                // does not set MessageBytes.
                case MessageType.MESS_WIFI_RESPONSE:
                    // The response object gets only the two addresses, so any bytes after the
                    // header are not passed to it, and its MessageBytes keeps whatever the class
                    // itself assigns.
                    return new WifiMessageResponse(messageDestinationAddress, messageSourceAddress);

                case MessageType.MESS_WIFI_EAP_PASSWORD:
                    return new WifiMessageEapPassword(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MESS_WIFI_EAP_USERNAME:
                    return new WifiMessageEapUsername(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The MAC address label follows the common pattern. The MPC region reads the MAC
                // address through GetWifiMacAddressMessage.
                case MessageType.MESS_WIFI_MAC_ADDRESS:
                    return new WifiMessageMacAddress(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) {MessageBytes = messageBytesList};

                // The customer ID label is the last case that uses a class from the WiFi
                // namespace.
                case MessageType.MESS_WIFI_CUSTOMER_ID:
                    return new WifiMessageCustomerId(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // SLAVE_STATE sits after the WiFi block but still inside the GEN 3 region and
                // builds a ThirdGen class. Where a case sits in a switch has no effect on
                // matching.
                case MessageType.MESS_SLAVE_STATE:
                    return new Hoist.ThirdGen.SlaveStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                #endregion

                #region Deport Control

                // Every case in this region builds a class from Hoist.Sc. Many class names here,
                // such as GetLiftTurboSettingsMessage, also exist under Hoist.Mpc. The namespace
                // prefix keeps them apart, and importing both namespaces without it would make
                // those names ambiguous.
                case MessageType.SC_MESSAGE_GET_FIRMWARE_VERSION:
                    return new Hoist.Sc.GetFirmwareVersionMessage(messageDestinationAddress,messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_REBOOT:
                    return new Hoist.Sc.RebootMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_PROTOCOL_VERSION:
                    return new Hoist.Sc.GetProtocolVersionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Entering the bootloader is only parsed into an object here. Building the object
                // triggers nothing but the constructor.
                case MessageType.SC_MESSAGE_ENTER_BOOTLOADER:
                    return new Hoist.Sc.EnterBootloaderMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_FIRMWARE_MODE:
                    return new Hoist.Sc.GetFirmwareModeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Lift turbo, battery, charger, lift, motor calibration, hoist and notification
                // settings each come as a get/set label pair with one Sc class per label.
                case MessageType.SC_MESSAGE_GET_LIFT_TURBO_SETTINGS:
                    return new Hoist.Sc.GetLiftTurboSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_LIFT_TURBO_SETTINGS:
                    return new Hoist.Sc.SetLiftTurboSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_BATTERY_SETTINGS:
                    return new Hoist.Sc.GetBatterySettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_BATTERY_SETTINGS:
                    return new Hoist.Sc.SetBatterySettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_CHARGER_SETTINGS:
                    return new Hoist.Sc.GetChargerSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_CHARGER_SETTINGS:
                    return new Hoist.Sc.SetChargerSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_LIFT_SETTINGS:
                    return new Hoist.Sc.GetLiftSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_LIFT_SETTINGS:
                    return new Hoist.Sc.SetLiftSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_MOTOR_CALIBRATION:
                    return new Hoist.Sc.GetMotorCalibrationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_MOTOR_CALIBRATION:
                    return new Hoist.Sc.SetMotorCalibrationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_HOIST_SETTINGS:
                    return new Hoist.Sc.GetHoistSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_HOIST_SETTINGS:                
                    return new Hoist.Sc.SetHoistSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_NOTIFICATION_SETTINGS:
                    return new Hoist.Sc.GetNotificationSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_NOTIFICATION_SETTINGS:
                    return new Hoist.Sc.SetNotificationSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The product-info set label comes before its get label. The order has no effect,
                // because each case matches only its own MessageType.
                case MessageType.SC_MESSAGE_SET_HOIST_PRODUCT_INFO:
                    return new Hoist.Sc.SetHoistProductInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_HOIST_PRODUCT_INFO:
                    return new Hoist.Sc.GetHoistProductInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_DEFAULT_SETTINGS:
                    return new Hoist.Sc.DefaultSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The battery status getter, calibrate-battery and reset-battery-states labels
                // build Sc classes. The MPC region repeats the same three kinds with Hoist.Mpc
                // classes.
                case MessageType.SC_MESSAGE_GET_BATTERY_STATUS:
                    return new Hoist.Sc.GetBatteryStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_CALIBRATE_BATTERY:
                    return new Hoist.Sc.CalibrateBatteryMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_RESET_BATTERY_STATES:
                    return new Hoist.Sc.ResetBatteryStatesMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Production data is split over three numbered parts. Each part has its own getter
                // here and its own setter later in the region, six classes in all.
                case MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_1:
                    return new Hoist.Sc.GetProductionDataPart1Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_2:
                    return new Hoist.Sc.GetProductionDataPart2Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_3:
                    return new Hoist.Sc.GetProductionDataPart3Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_CHARGER_STATUS:
                    return new Hoist.Sc.GetChargerStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The RTC get and set labels build Sc classes.
                case MessageType.SC_MESSAGE_GET_RTC:
                    return new Hoist.Sc.GetRtcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_RTC:
                    return new Hoist.Sc.SetRtcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_NOTIFICATION_STATUS:
                    return new Hoist.Sc.GetNotificationStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_TRIGGER_TEST_NOTIFICATION:
                    return new Hoist.Sc.TriggerTestNotificationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The lift status, systick, boot info, motor status and tacho status getters have
                // no matching setters in this region.
                case MessageType.SC_MESSAGE_GET_LIFT_STATUS:
                    return new Hoist.Sc.GetLiftStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_SYSTICK:
                    return new Hoist.Sc.GetSystickMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_BOOT_INFO:
                    return new Hoist.Sc.GetBootInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_MOTOR_STATUS:
                    return new Hoist.Sc.GetMotorStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_TACHO_STATUS:
                    return new Hoist.Sc.GetTachoStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // From here to the total-lift-time pair, each stored value has a GET_STORED and a
                // SET_STORED label that build two separate Sc classes. The list covers tacho
                // position, battery state, total, heavy, normalized and overload lifts, service
                // counters, and emergency counters.
                case MessageType.SC_MESSAGE_GET_STORED_TACHO_POSITION:
                    return new Hoist.Sc.GetStoredTachoPositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_TACHO_POSITION:
                    return new Hoist.Sc.SetStoredTachoPositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_BATTERY_STATE:
                    return new Hoist.Sc.GetStoredBatteryStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_BATTERY_STATE:
                    return new Hoist.Sc.SetStoredBatteryStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFTS:
                    return new Hoist.Sc.GetStoredTotalLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFTS:
                    return new Hoist.Sc.SetStoredTotalLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_HEAVY_LIFTS:
                    return new Hoist.Sc.GetStoredHeavyLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_HEAVY_LIFTS:
                    return new Hoist.Sc.SetStoredHeavyLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_NORMALIZED_LIFTS:
                    return new Hoist.Sc.GetStoredNormalizedLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_NORMALIZED_LIFTS:
                    return new Hoist.Sc.SetStoredNormalizedLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_OVERLOAD_LIFTS:
                    return new Hoist.Sc.GetStoredOverloadLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_OVERLOAD_LIFTS:
                    return new Hoist.Sc.SetStoredOverloadLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_SERVICE_COUNTERS:
                    return new Hoist.Sc.GetStoredServiceCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_SERVICE_COUNTERS:
                    return new Hoist.Sc.SetStoredServiceCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // DEFAULT_PERSISTENT_DATA sits between the service counter pair and the emergency
                // counter pairs and builds its own Sc class.
                case MessageType.SC_MESSAGE_DEFAULT_PERSISTENT_DATA:
                    return new Hoist.Sc.DefaultPersistentDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER:
                    return new Hoist.Sc.GetStoredEmergencyStopCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER:
                    return new Hoist.Sc.SetStoredEmergencyStopCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER:
                    return new Hoist.Sc.GetStoredEmergencyLowerCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER:
                    return new Hoist.Sc.SetStoredEmergencyLowerCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME:
                    return new Hoist.Sc.GetStoredTotalLiftTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME:
                    return new Hoist.Sc.SetStoredTotalLiftTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The error log has get, delete and add labels. The delete label is spelled
                // DELETE_LOGS_ERROR here, while the MPC region uses DELETE_LOG_ERROR, and each
                // builds the class named in its own case.
                case MessageType.SC_MESSAGE_GET_LOG_ERROR:
                    return new Hoist.Sc.GetLogErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_DELETE_LOGS_ERROR:
                    return new Hoist.Sc.DeleteLogsErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_ADD_LOG_ERROR:
                    return new Hoist.Sc.AddLogErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // LIFT_AUTO_MOVE exists in both this region and the MPC region. The two enum
                // labels are distinct and build Sc and Mpc classes respectively.
                case MessageType.SC_MESSAGE_LIFT_AUTO_MOVE:
                    return new Hoist.Sc.LiftAutoMoveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // These are the setters for the three production-data parts whose getters appear
                // earlier in the region.
                case MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_1:
                    return new Hoist.Sc.SetProductionDataPart1Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_2:
                    return new Hoist.Sc.SetProductionDataPart2Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_3:
                    return new Hoist.Sc.SetProductionDataPart3Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The special-features get/set pair is the last Sc case.
                case MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES:
                    return new Hoist.Sc.GetHoistSpecialFeaturesMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.SC_MESSAGE_SET_HOIST_SPECIAL_FEATURES:
                    return new Hoist.Sc.SetHoistSpecialFeaturesMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                #endregion

                #region MPC

                /* Configuration
                   ========================================================================================= */

                case MessageType.MPC_MESSAGE_GET_LIFT_TURBO_SETTINGS:
                    // Every case in this region builds a class from Hoist.Mpc. The configuration
                    // group starts with the same settings pairs as the Sc region and adds
                    // horizontal, service, CLM, WiFi, IR, trainer, scale and installation motor
                    // settings.
                    return new Hoist.Mpc.GetLiftTurboSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_LIFT_TURBO_SETTINGS:
                    return new Hoist.Mpc.SetLiftTurboSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_BATTERY_SETTINGS:
                    return new Hoist.Mpc.GetBatterySettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_BATTERY_SETTINGS:
                    return new Hoist.Mpc.SetBatterySettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
                
                case MessageType.MPC_MESSAGE_GET_CHARGER_SETTINGS:
                    return new Hoist.Mpc.GetChargerSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_CHARGER_SETTINGS:
                    return new Hoist.Mpc.SetChargerSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_LIFT_SETTINGS:
                    return new Hoist.Mpc.GetLiftSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_LIFT_SETTINGS:
                    return new Hoist.Mpc.SetLiftSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MOTOR_CALIBRATION:
                    return new Hoist.Mpc.GetMotorCalibrationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_MOTOR_CALIBRATION:
                    return new Hoist.Mpc.SetMotorCalibrationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The horizontal settings pair has no Sc counterpart in this switch.
                case MessageType.MPC_MESSAGE_GET_HORIZONTAL_SETTINGS:
                    return new Hoist.Mpc.GetHorizontalSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_HORIZONTAL_SETTINGS:
                    return new Hoist.Mpc.SetHorizontalSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_HOIST_SETTINGS:
                    return new Hoist.Mpc.GetHoistSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_HOIST_SETTINGS:
                    return new Hoist.Mpc.SetHoistSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_NOTIFICATION_SETTINGS:
                    return new Hoist.Mpc.GetNotificationSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_NOTIFICATION_SETTINGS:
                    return new Hoist.Mpc.SetNotificationSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_SERVICE_SETTINGS:
                    return new Hoist.Mpc.GetServiceSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_SERVICE_SETTINGS:
                    return new Hoist.Mpc.SetServiceSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The CLM settings pair follows the same get/set pattern.
                case MessageType.MPC_MESSAGE_GET_CLM_SETTINGS:
                    return new Hoist.Mpc.GetClmSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_CLM_SETTINGS:
                    return new Hoist.Mpc.SetClmSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // WiFi settings here are one get/set pair of Hoist.Mpc classes. The individual
                // WiFi fields further down have their own pairs.
                case MessageType.MPC_MESSAGE_GET_WIFI_SETTINGS:
                    return new Hoist.Mpc.GetWifiSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_SETTINGS:
                    return new Hoist.Mpc.SetWifiSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_IR_SETTINGS:
                    return new Hoist.Mpc.GetIrSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_IR_SETTINGS:
                    return new Hoist.Mpc.SetIrSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_TRAINER_SETTINGS:
                    return new Hoist.Mpc.GetTrainerSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_TRAINER_SETTINGS:
                    return new Hoist.Mpc.SetTrainerSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // As in the Sc region, the product-info setter is listed before its getter.
                case MessageType.MPC_MESSAGE_SET_HOIST_PRODUCT_INFO:
                    return new Hoist.Mpc.SetHoistProductInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_HOIST_PRODUCT_INFO:
                    return new Hoist.Mpc.GetHoistProductInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_DEFAULT_SETTINGS:
                    return new Hoist.Mpc.DefaultSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_SCALE_SETTINGS:
                    return new Hoist.Mpc.GetScaleSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_SCALE_SETTINGS:
                    return new Hoist.Mpc.SetScaleSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The installation motor settings pair is separate from the GEN 3
                // SET_INSTALLATION_MOTOR label and from GET_INSTALLATION_MOTOR_STATUS at the end
                // of this region.
                case MessageType.MPC_MESSAGE_GET_INSTALLATION_MOTOR_SETTINGS:
                    return new Hoist.Mpc.GetInstallationMotorSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_INSTALLATION_MOTOR_SETTINGS:
                    return new Hoist.Mpc.SetInstallationMotorSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                /* Status
                   ========================================================================================= */

                case MessageType.MPC_MESSAGE_GET_BATTERY_STATUS:
                    // The status group repeats the Sc battery status, calibrate and reset labels,
                    // with Hoist.Mpc classes.
                    return new Hoist.Mpc.GetBatteryStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_CALIBRATE_BATTERY:
                    return new Hoist.Mpc.CalibrateBatteryMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_RESET_BATTERY_STATES:
                    return new Hoist.Mpc.ResetBatteryStatesMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The hardware-info getter has no setter in this switch.
                case MessageType.MPC_MESSAGE_GET_MPC_HARDWARE_INFO:
                    return new Hoist.Mpc.GetMpcHardwareInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Production data for the unit itself comes in three numbered parts, each with a
                // get and a set label.
                case MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_1:
                    return new Hoist.Mpc.GetMpcProductionDataPart1Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_1:
                    return new Hoist.Mpc.SetMpcProductionDataPart1Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) {MessageBytes = messageBytesList};

                case MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_2:
                    return new Hoist.Mpc.GetMpcProductionDataPart2Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_2:
                    return new Hoist.Mpc.SetMpcProductionDataPart2Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_3:
                    return new Hoist.Mpc.GetMpcProductionDataPart3Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_3:
                    return new Hoist.Mpc.SetMpcProductionDataPart3Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_CHARGER_STATUS:
                    return new Hoist.Mpc.GetChargerStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_RTC:
                    return new Hoist.Mpc.GetRtcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_RTC:
                    return new Hoist.Mpc.SetRtcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_NOTIFICATION_STATUS:
                    return new Hoist.Mpc.GetNotificationStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_TRIGGER_TEST_NOTIFICATION:
                    return new Hoist.Mpc.TriggerTestNotificationMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Horizontal status, lift status, lift command and twin lift status build separate
                // Mpc classes.
                case MessageType.MPC_MESSAGE_GET_HORIZONTAL_STATUS:
                    return new Hoist.Mpc.GetHorizontalStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_LIFT_STATUS:
                    return new Hoist.Mpc.GetLiftStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_LIFT_COMMAND:
                    return new Hoist.Mpc.LiftCommandMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_TWIN_LIFT_STATUS:
                    return new Hoist.Mpc.GetTwinLiftStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_LIFT_PRODUCTION_TEST_STATUS:
                    return new Hoist.Mpc.GetLiftProductionTestStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The strap inputs getter builds an Mpc class.
                case MessageType.MPC_MESSAGE_GET_STRAP_INPUTS:
                    return new Hoist.Mpc.GetStrapInputsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The MD motor, tacho and production-data labels are getters only. Unlike the
                // unit's own production data, the two MD production parts have no set labels in
                // this switch.
                case MessageType.MPC_MESSAGE_GET_MD_MOTOR_STATUS:
                    return new Hoist.Mpc.GetMdMotorStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MD_TACHO_STATUS:
                    return new Hoist.Mpc.GetMdTachoStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_1:
                    return new Hoist.Mpc.GetMdProductionDataPart1Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_2:
                    return new Hoist.Mpc.GetMdProductionDataPart2Message(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The stored-value pairs start here and repeat the Sc list, covering tacho
                // position, battery state, lifts and service counters, each with one GET_STORED
                // and one SET_STORED label.
                case MessageType.MPC_MESSAGE_GET_STORED_TACHO_POSITION:
                    return new Hoist.Mpc.GetStoredTachoPositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_TACHO_POSITION:
                    return new Hoist.Mpc.SetStoredTachoPositionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_BATTERY_STATE:
                    return new Hoist.Mpc.GetStoredBatteryStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_BATTERY_STATE:
                    return new Hoist.Mpc.SetStoredBatteryStateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_LIFTS:
                    return new Hoist.Mpc.GetStoredTotalLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_LIFTS:
                    return new Hoist.Mpc.SetStoredTotalLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_HEAVY_LIFTS:
                    return new Hoist.Mpc.GetStoredHeavyLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_HEAVY_LIFTS:
                    return new Hoist.Mpc.SetStoredHeavyLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_NORMALIZED_LIFTS:
                    return new Hoist.Mpc.GetStoredNormalizedLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_LIFTS:
                    return new Hoist.Mpc.SetStoredNormalizedLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_OVERLOAD_LIFTS:
                    return new Hoist.Mpc.GetStoredOverloadLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_OVERLOAD_LIFTS:
                    return new Hoist.Mpc.SetStoredOverloadLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_SERVICE_COUNTERS:
                    return new Hoist.Mpc.GetStoredServiceCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_SERVICE_COUNTERS:
                    return new Hoist.Mpc.SetStoredServiceCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The first-lift and lifts-last-week stored pairs have no Sc counterpart in this
                // switch.
                case MessageType.MPC_MESSAGE_GET_STORED_FIRST_LIFT:
                    return new Hoist.Mpc.GetStoredFirstLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_FIRST_LIFT:
                    return new Hoist.Mpc.SetStoredFirstLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_LIFTS_LAST_WEEK:
                    return new Hoist.Mpc.GetStoredLiftsLastWeekMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_LIFTS_LAST_WEEK:
                    return new Hoist.Mpc.SetStoredLiftsLastWeekMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // DEFAULT_PERSISTENT_DATA builds the Mpc class of that name, separate from the Sc
                // class built for the Sc label.
                case MessageType.MPC_MESSAGE_DEFAULT_PERSISTENT_DATA:
                    return new Hoist.Mpc.DefaultPersistentDataMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The trainer counter, normalized trainer lifts and total trainer time are each
                // stored as a get/set pair.
                case MessageType.MPC_MESSAGE_GET_STORED_TRAINER_COUNTER:
                    return new Hoist.Mpc.GetStoredTrainerCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_TRAINER_COUNTER:
                    return new Hoist.Mpc.SetStoredTrainerCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_NORMALIZED_TRAINER_LIFTS:
                    return new Hoist.Mpc.GetStoredNormalizedTrainerLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_TRAINER_LIFTS:
                    return new Hoist.Mpc.SetStoredNormalizedTrainerLiftsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_TRAINER_TIME:
                    return new Hoist.Mpc.GetStoredTotalTrainerTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_TRAINER_TIME:
                    return new Hoist.Mpc.SetStoredTotalTrainerTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The four installation fail-counter pairs, strap check, switch stuck, lock and
                // generic, are followed by a pair for the installation counter itself.
                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationStrapCheckFailCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationStrapCheckFailCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationSwitchStuckCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationSwitchStuckCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationLockFailCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationLockFailCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_GENERIC_FAIL_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationGenericFailCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_GENERIC_FAIL_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationGenericFailCountersMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER:
                    return new Hoist.Mpc.GetStoredInstallationCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_COUNTER:
                    return new Hoist.Mpc.SetStoredInstallationCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The horizontal counter and total horizontal time are each stored as a get/set
                // pair.
                case MessageType.MPC_MESSAGE_GET_STORED_HORIZONTAL_COUNTER:
                    return new Hoist.Mpc.GetStoredHorizontalCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_HORIZONTAL_COUNTER:
                    return new Hoist.Mpc.SetStoredHorizontalCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_HORIZONTAL_TIME:
                    return new Hoist.Mpc.GetStoredTotalHorizontalTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_HORIZONTAL_TIME:
                    return new Hoist.Mpc.SetStoredTotalHorizontalTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The emergency stop, emergency lower and total lift time pairs mirror the ones in
                // the Sc region, with Mpc classes.
                case MessageType.MPC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER:
                    return new Hoist.Mpc.GetStoredEmergencyStopCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER:
                    return new Hoist.Mpc.SetStoredEmergencyStopCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER:
                    return new Hoist.Mpc.GetStoredEmergencyLowerCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER:
                    return new Hoist.Mpc.SetStoredEmergencyLowerCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME:
                    return new Hoist.Mpc.GetStoredTotalLiftTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME:
                    return new Hoist.Mpc.SetStoredTotalLiftTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The scale taring counter and the last weekly update timestamp are the last
                // stored pairs.
                case MessageType.MPC_MESSAGE_GET_STORED_SCALE_TARING_COUNTER:
                    return new Hoist.Mpc.GetStoredScaleTaringCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_SCALE_TARING_COUNTER:
                    return new Hoist.Mpc.SetStoredScaleTaringCounterMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP:
                    return new Hoist.Mpc.GetStoredLastWeeklyUpdateTimestampMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP:
                    return new Hoist.Mpc.SetStoredLastWeeklyUpdateTimestampMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The twin notification-change and go-to-standby labels build separate Mpc
                // classes.
                case MessageType.MPC_MESSAGE_TWIN_NOTIFICATION_CHANGE:
                    return new Hoist.Mpc.TwinNotificationChangeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_TWIN_GO_TO_STANDBY:
                    return new Hoist.Mpc.TwinGoToStandbyMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The role and firmware-version getters build Mpc classes. The MD and WiFi
                // firmware versions have their own getters further down.
                case MessageType.MPC_MESSAGE_GET_MPC_ROLE:
                    return new Hoist.Mpc.GetMpcRoleMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MPC_FIRMWARE_VERSION:
                    return new Hoist.Mpc.GetMpcFirmwareVersionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The upgrade labels for MD, MPC and WiFi, along with the reboot label, only
                // produce message objects here. The MD and WiFi upgrade status getters are
                // separate kinds.
                case MessageType.MPC_MESSAGE_UPGRADE_MD:
                    return new Hoist.Mpc.UpgradeMdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MD_FW_UPGRADE_STATUS:
                    return new Hoist.Mpc.GetMdFwUpgradeStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_MARK_UPGRADE_MPC:
                    return new Hoist.Mpc.MarkUpgradeMpcMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_REBOOT:
                    return new Hoist.Mpc.RebootMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_UPGRADE_WIFI:
                    return new Hoist.Mpc.UpgradeWifiMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The protocol-version getter builds the Mpc class, separate from the Sc
                // protocol-version class.
                case MessageType.MPC_MESSAGE_GET_PROTOCOL_VERSION:
                    return new Hoist.Mpc.GetProtocolVersionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_FW_UPGRADE_STATUS:
                    return new Hoist.Mpc.GetWifiFwUpgradeStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_MD_FIRMWARE_VERSION:
                    return new Hoist.Mpc.GetMdFirmwareVersionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_FIRMWARE_VERSION:
                    return new Hoist.Mpc.GetWifiFirmwareVersionMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // From here each WiFi field has a get/set label pair: band, SSID, IP settings, EAP
                // username and password, device ID, host name, security mode, EAP method and
                // private-key password. These are Hoist.Mpc classes, not the WiFi-namespace
                // classes from the GEN 3 block.
                case MessageType.MPC_MESSAGE_GET_WIFI_BAND:
                    return new Hoist.Mpc.GetWifiBandMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_BAND:
                    return new Hoist.Mpc.SetWifiBandMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_SSID:
                    return new Hoist.Mpc.GetWifiSsidMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_SSID:
                    return new Hoist.Mpc.SetWifiSsidMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_IP_SETTINGS:
                    return new Hoist.Mpc.GetWifiIpSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_IP_SETTINGS:
                    return new Hoist.Mpc.SetWifiIpSettingsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_EAP_USERNAME:
                    return new Hoist.Mpc.GetWifiEapUsernameMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_EAP_USERNAME:
                    return new Hoist.Mpc.SetWifiEapUsernameMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_EAP_PASSWORD:
                    return new Hoist.Mpc.GetWifiEapPasswordMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD:
                    return new Hoist.Mpc.SetWifiEapPasswordMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_DEVICE_ID:
                    return new Hoist.Mpc.GetWifiDeviceIdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID:
                    return new Hoist.Mpc.SetWifiDeviceIdMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_HOST_NAME:
                    return new Hoist.Mpc.GetWifiHostNameMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME:
                    return new Hoist.Mpc.SetWifiHostNameMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_SECURITY_MODE:
                    return new Hoist.Mpc.GetWifiSecurityModeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_SECURITY_MODE:
                    return new Hoist.Mpc.SetWifiSecurityModeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_EAP_METHOD:
                    return new Hoist.Mpc.GetWifiEapMethodMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_EAP_METHOD:
                    return new Hoist.Mpc.SetWifiEapMethodMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The private-key password pair follows the same pattern. Payloads for any of
                // these labels go to the constructor exactly as StripMessageBytes returns them.
                case MessageType.MPC_MESSAGE_GET_WIFI_PRIVATE_KEY_PASSWORD:
                    return new Hoist.Mpc.GetWifiPrivateKeyPasswordMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_PRIVATE_KEY_PASSWORD:
                    return new Hoist.Mpc.SetWifiPrivateKeyPasswordMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The MAC address has only a getter in this region.
                case MessageType.MPC_MESSAGE_GET_WIFI_MAC_ADDRESS:
                    return new Hoist.Mpc.GetWifiMacAddressMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // SET_WIFI_INACTIVE has no matching getter, and the ping request is a single label
                // as well.
                case MessageType.MPC_MESSAGE_SET_WIFI_INACTIVE:
                    return new Hoist.Mpc.SetWifiInactiveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_WIFI_PING_REQUEST:
                    return new Hoist.Mpc.WifiPingRequestMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The WiFi status, IP status and scan result labels are getters only, while the
                // NTP host and client ports have get/set pairs.
                case MessageType.MPC_MESSAGE_GET_WIFI_STATUS:
                    return new Hoist.Mpc.GetWifiStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_NTP_HOST:
                    return new Hoist.Mpc.GetWifiNtpHostMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_NTP_HOST:
                    return new Hoist.Mpc.SetWifiNtpHostMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_IP_STATUS:
                    return new Hoist.Mpc.GetWifiIpStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_SCAN_RESULT:
                    return new Hoist.Mpc.GetWifiScanResultMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_WIFI_CLIENT_PORTS:
                    return new Hoist.Mpc.GetWifiClientPortsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_CLIENT_PORTS:
                    return new Hoist.Mpc.SetWifiClientPortsMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The WPA PSK get/set pair builds Mpc classes, separate from the WiFi-namespace
                // class built for MESS_WIFI_WPA_PSK.
                case MessageType.MPC_MESSAGE_GET_WIFI_WPA_PSK:
                    return new Hoist.Mpc.GetWifiWpaPskMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK:
                    return new Hoist.Mpc.SetWifiWpaPskMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The AP info getter and the certificate update label are single labels.
                case MessageType.MPC_MESSAGE_GET_WIFI_AP_INFO:
                    return new Hoist.Mpc.GetWifiApInfoMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_UPDATE_CERTIFICATE:
                    return new Hoist.Mpc.UpdateCertificateMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Each log, lift, error, WiFi error and trainer, has a get, a delete and an add
                // label, and each label builds its own Mpc class.
                case MessageType.MPC_MESSAGE_GET_LOG_LIFT:
                    return new Hoist.Mpc.GetLogLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_DELETE_LOG_LIFT:
                    return new Hoist.Mpc.DeleteLogLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_ADD_LOG_LIFT:
                    return new Hoist.Mpc.AddLogLiftMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_LOG_ERROR:
                    return new Hoist.Mpc.GetLogErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_DELETE_LOG_ERROR:
                    return new Hoist.Mpc.DeleteLogErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_ADD_LOG_ERROR:
                    return new Hoist.Mpc.AddLogErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_LOG_WIFI_ERROR:
                    return new Hoist.Mpc.GetLogWifiErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_DELETE_LOG_WIFI_ERROR:
                    return new Hoist.Mpc.DeleteLogWifiErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_ADD_LOG_WIFI_ERROR:
                    return new Hoist.Mpc.AddLogWifiErrorMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_GET_LOG_TRAINER:
                    return new Hoist.Mpc.GetLogTrainerMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_DELETE_LOG_TRAINER:
                    return new Hoist.Mpc.DeleteLogTrainerMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_ADD_LOG_TRAINER:
                    return new Hoist.Mpc.AddLogTrainerMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The popup label here builds a Hoist.Mpc class, unrelated to the two ThirdGen
                // popup classes.
                case MessageType.MPC_MESSAGE_SHOW_POPUP:
                    return new Hoist.Mpc.ShowPopupMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // Training time, HC bootloader active and hoist special mode are setters with no
                // matching getters in this switch.
                case MessageType.MPC_MESSAGE_SET_TRAINING_TIME:
                    return new Hoist.Mpc.SetTrainingTimeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_HC_BOOTLOADER_ACTIVE:
                    return new Hoist.Mpc.SetHcBootloaderActiveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                case MessageType.MPC_MESSAGE_SET_HOIST_SPECIAL_MODE:
                    return new Hoist.Mpc.SetHoistSpecialModeMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // This LIFT_AUTO_MOVE label is the Mpc one and builds
                // Hoist.Mpc.LiftAutoMoveMessage.
                case MessageType.MPC_MESSAGE_LIFT_AUTO_MOVE:
                    return new Hoist.Mpc.LiftAutoMoveMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                // The installation motor status getter is the last labelled case.
                case MessageType.MPC_MESSAGE_GET_INSTALLATION_MOTOR_STATUS:
                    return new Hoist.Mpc.GetInstallationMotorStatusMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };

                #endregion

                // Any MessageType not listed above ends up here, including values GetMessageType
                // returns for kinds this switch does not know, so the method returns an object
                // instead of throwing for those kinds.
                default:
                    // UnknownMessage still gets the addresses, the stripped payload and the full
                    // frame in MessageBytes, so callers keep the raw bytes of kinds this switch
                    // cannot classify.
                    return new Hoist.ThirdGen.UnknownMessage(messageDestinationAddress, messageSourceAddress, StripMessageBytes(messageBytesList)) { MessageBytes = messageBytesList };
            }
        }        
    }
}
