/*
 * Turns one received response telegram, given as raw bytes, into a typed message object.
 * ResponseTelegram reads the source address from byte 2 and the destination address from byte 3,
 * asks GetMessageType for the message type (passing the isMpcMessage flag through), and then one
 * switch picks the concrete class for that type. Every branch, the fallback included, builds its
 * object the same way: the two addresses, the result of StripMessageBytes on the full list, and
 * then the full list stored in MessageBytes. Types with no case become UnknownResponse, so the
 * switch itself returns an object for every type value rather than throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.WiFi;

namespace Valtabex.Message.HoistParser
{
    public static partial class MessageParser
    {
        /// <summary>
        /// The return type is written Hoist.Message because inside namespace
        /// Valtabex.Message.HoistParser the bare name Message binds to the enclosing namespace
        /// Valtabex.Message, not to a type; Hoist.Message reaches the type
        /// Valtabex.Message.Hoist.Message. Callers that omit isMpcMessage get false. The method
        /// stores nothing outside its own locals, and the only members of this partial class it
        /// calls are GetMessageType and StripMessageBytes.
        /// </summary>
        public static Hoist.Message ResponseTelegram(IEnumerable<byte> messageBytes, bool isMpcMessage = false)
        {
            // An argument that already is a List<byte> is used as is, with no copy, so the
            // returned object's MessageBytes is the caller's own list and later changes the caller
            // makes to it show through. Any other sequence is enumerated once into a new list,
            // which also keeps a lazy sequence from being re-run by the indexed reads below. A
            // null argument makes ToList throw ArgumentNullException, because the as-cast of null
            // yields null.
            var messageBytesList = messageBytes as List<byte> ?? messageBytes.ToList();
            // The header is read by fixed position: index 2 holds the source address. With fewer
            // than three bytes the List indexer throws ArgumentOutOfRangeException here, before
            // any type lookup. The cast from byte to the enum does no range check, so a byte with
            // no named SourceAddress member still passes through as a plain numeric enum value.
            var sourceAddress = (SourceAddress)messageBytesList[2];
            // Index 3 is the destination address, so at least four bytes are needed to get past
            // this line. Example: bytes 0x05 at index 2 and 0x01 at index 3 give sourceAddress
            // (SourceAddress)5 and destinationAddress (DestinationAddress)1; every constructor
            // below then receives 1 first and 5 second, since each takes the destination before
            // the source.
            var destinationAddress = (DestinationAddress)messageBytesList[3];
            // isMpcMessage is used only in this call; it can change which MessageType comes back
            // and, through that, which branch below runs, but no constructor receives it.
            // GetMessageType gets the whole list, the same list that every branch later stores in
            // MessageBytes.
            var messageType = GetMessageType(messageBytesList, isMpcMessage);

            // Every case returns directly, so no branch falls through and nothing runs after the
            // switch. The branch chooses only the class; the arguments are identical in all of
            // them. StripMessageBytes is evaluated inside the chosen branch alone, so it runs once
            // per call. Object initializers run after the constructor has returned, so no
            // constructor here can see MessageBytes; it works only from the two addresses and the
            // stripped bytes.
            switch (messageType)
            {
                // The first block holds MESS_ members whose classes are written without a
                // namespace prefix; those names resolve through the using directives for Hoist,
                // Hoist.SharedThirdGenMpc, Hoist.ThirdGen and WiFi. A member of MessageType that
                // has no case anywhere in this switch still parses, but only as UnknownResponse.
                case MessageType.MESS_WIFI_IP_STATUS:
                    // Beyond bytes 2 and 3 and the type lookup, this method reads nothing from the
                    // telegram, so whatever meaning the payload has is worked out, if at all, by
                    // the constructor that receives the stripped bytes.
                    return new GetIpStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // MESS_WIFI_STATUS maps to GetWiFiStatusResponseGen3; the class name carries a
                // Gen3 suffix the enum member lacks, so a search by the enum name alone will not
                // find the class this reply becomes.
                case MessageType.MESS_WIFI_STATUS:
                    return new GetWiFiStatusResponseGen3(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_WIFI_INFO yields GetWiFiInfoResponse. As in every branch, the object
                // gets the stripped bytes at construction and the untouched list afterwards, so
                // code that needs the header bytes can still read them from MessageBytes.
                case MessageType.MESS_WIFI_WIFI_INFO:
                    return new GetWiFiInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Apart from the four header bytes the indexers demand, this method checks no
                // length, so whether the stripped payload is long enough for GetFlashCrcResponse
                // is left entirely to its constructor.
                case MessageType.MESS_GET_FLASH_CRC:
                    return new GetFlashCrcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // This starts a run of MESS_ scale types, each mapped to one class of matching
                // name. The order of the cases has no effect on which branch runs, because a
                // switch on an enum matches by value, not by position.
                case MessageType.MESS_SCALE_WEIGHT_TO_ADC:
                    return new ScaleWeightToAdcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SAVE_TIMED_FLAG and MESS_GET_TIMED_FLAG are separate labels with separate
                // classes. Swapping the two constructors would still compile and would mislabel
                // replies without any error, because nothing here compares the payload to the
                // chosen type.
                case MessageType.MESS_SAVE_TIMED_FLAG:
                    return new SaveTimedFlagResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // As far as this method is concerned, GetTimedFlagResponse differs from
                // SaveTimedFlagResponse only in class; both receive exactly the same three
                // arguments.
                case MessageType.MESS_GET_TIMED_FLAG:
                    return new GetTimedFlagResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Four trainer types follow: ADJUST_TRAINER_TARGET, GET_TRAINER_STATE,
                // TRAINER_ACTION and SET_TRAINER_TARGET, each with its own class. A further
                // trainer type needs its own label; without one its replies come back from the
                // default branch.
                case MessageType.MESS_ADJUST_TRAINER_TARGET:
                    return new AdjustTrainerTargetResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetTrainerStateResponse is built from the same arguments as the other trainer
                // replies, so any difference between them lives in the classes themselves.
                case MessageType.MESS_GET_TRAINER_STATE:
                    return new GetTrainerStateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // TrainerActionResponse receives the destination before the source, like every
                // other constructor here, which is the reverse of the order in which the two
                // header bytes sit at indices 2 and 3.
                case MessageType.MESS_TRAINER_ACTION:
                    return new TrainerActionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetTrainerTargetResponse and AdjustTrainerTargetResponse are routed by distinct
                // enum members; C# rejects two case labels with the same constant value, so each
                // member can map to one class only.
                case MessageType.MESS_SET_TRAINER_TARGET:
                    return new SetTrainerTargetResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // RestartScaleResponse: the stripped bytes are computed right here, inside the
                // matching branch, so StripMessageBytes never runs for a type that does not reach
                // a branch.
                case MessageType.MESS_RESTART_SCALE:
                    return new RestartScaleResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // ClearScaleConfigurationResponse is returned as a Hoist.Message; callers must
                // cast or type-test the result to reach members specific to this class.
                case MessageType.MESS_CLEAR_SCALE_CONFIGURATION:
                    return new ClearScaleConfigurationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetScaleLegalDataResponse gets its MessageBytes set after construction, so any
                // property on it that depends on the full list only has a value once this
                // initializer has run.
                case MessageType.MESS_GET_SCALE_LEGAL_DATA:
                    return new GetScaleLegalDataResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetScaleIdResponse: the addresses handed in are the enum values cast from bytes
                // 3 and 2, not validated, so a constructor receiving them cannot assume they are
                // named members.
                case MessageType.MESS_SET_SCALE_ID:
                    return new SetScaleIdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_TARE_SCALE builds TareScaleResponse and is a different label from MESS_TARE
                // further down, which builds TareResponse; the two members each return their own
                // class.
                case MessageType.MESS_TARE_SCALE:
                    return new TareScaleResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                
                // MESS_CALIBRATE_SCALE_ZERO is its own label, separate from MESS_CALIBRATE_ZERO
                // below, which builds CalibrateZeroResponse; mixing up the two would route replies
                // to the wrong class without a compile error.
                case MessageType.MESS_CALIBRATE_SCALE_ZERO:
                    return new CalibrateScaleZeroResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                
                // CalibrateScaleGainResponse pairs with the scale zero calibration above; each of
                // the two has its own label and class.
                case MessageType.MESS_CALIBRATE_SCALE_GAIN:
                    return new CalibrateScaleGainResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_UNLOCK_SCALE here and MESS_LOCK_SCALE a few cases down are separate members
                // with separate classes, UnlockScaleResponse and LockScaleResponse.
                case MessageType.MESS_UNLOCK_SCALE:
                    return new UnlockScaleResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                
                // SetScaleCapacityResponse receives the same stripped payload form as every other
                // branch; this method adds no per-type parameters.
                case MessageType.MESS_SET_SCALE_CAPACITY:
                    return new SetScaleCapacityResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SET_SCALE_POSITION builds SetScalePositionResponse, distinct from
                // MESS_SET_POSITION further down, which builds SetPositionResponse.
                case MessageType.MESS_SET_SCALE_POSITION:
                    return new SetScalePositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The two gravity settings, calibration and local, are separate labels:
                // SET_SCALE_CALIBRATION_GRAVITY here and SET_SCALE_LOCAL_GRAVITY next, each with
                // its own class.
                case MessageType.MESS_SET_SCALE_CALIBRATION_GRAVITY:
                    return new SetScaleCalibrationGravityResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetScaleLocalGravityResponse is built only when GetMessageType returns exactly
                // MESS_SET_SCALE_LOCAL_GRAVITY; no other value leads to this class.
                case MessageType.MESS_SET_SCALE_LOCAL_GRAVITY:
                    return new SetScaleLocalGravityResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // LockScaleResponse mirrors the unlock case above; both objects hold both the
                // stripped bytes and the full list.
                case MessageType.MESS_LOCK_SCALE:
                    return new LockScaleResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_SCALE_MEASUREMENT and MESS_GET_SCALE_DEBUG_MEASUREMENT are separate
                // labels; a debug reply only reaches GetScaleDebugMeasurementResponse if
                // GetMessageType returns the debug member.
                case MessageType.MESS_GET_SCALE_MEASUREMENT:
                    return new GetScaleMeasurementResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetScaleDebugMeasurementResponse closes the scale run; the next cases return to
                // general MESS_ types.
                case MessageType.MESS_GET_SCALE_DEBUG_MEASUREMENT:
                    return new GetScaleDebugMeasurementResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // ErrorCounterResponse is built like the rest; whether a short or empty payload is
                // accepted is decided by its constructor, since nothing here checks.
                case MessageType.MESS_ERROR_COUNTER:
                    return new ErrorCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };


                // MESS_READ_FROM_EEPROM and MESS_WRITE_TO_EEPROM map to ReadFromEepromResponse and
                // WriteToEepromResponse; both receive the payload only through StripMessageBytes.
                case MessageType.MESS_READ_FROM_EEPROM:
                    return new ReadFromEepromResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // WriteToEepromResponse gets the same destination-then-source order as the read
                // reply above it.
                case MessageType.MESS_WRITE_TO_EEPROM:
                    return new WriteToEepromResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // MESS_AVERAGE_WEEK builds AverageWeekResponse and is distinct from MESS_LAST_WEEK
                // further down, which builds LastWeekResponse.
                case MessageType.MESS_AVERAGE_WEEK:
                    return new AverageWeekResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // BatteryResetResponse is built from the header addresses and the stripped
                // payload; no battery-specific check happens in this method.
                case MessageType.MESS_BATTERY_RESET:
                    return new BatteryResetResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SET_BRAKE builds SetBrakeResponse, while MESS_TEST_BRAKE further down
                // builds TestBrakeResponse; they are separate labels.
                case MessageType.MESS_SET_BRAKE:
                    return new SetBrakeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_CALIBRATE_2 maps to Calibrate2Response; the digit in both names is part of
                // the identifiers, and this case is unrelated to the other calibrate labels as far
                // as routing goes.
                case MessageType.MESS_CALIBRATE_2:
                    return new Calibrate2Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // CalibrateLoadResponse, like each class here, is chosen by exact enum value;
                // there are no ranges or grouped labels in this switch.
                case MessageType.MESS_CALIBRATE_LOAD:
                    return new CalibrateLoadResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_CALIBRATE_ZERO is the non-scale counterpart of MESS_CALIBRATE_SCALE_ZERO
                // above; each label builds its own class.
                case MessageType.MESS_CALIBRATE_ZERO:
                    return new CalibrateZeroResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // ClearCountersResponse: a reply of this type carries the full received list in
                // MessageBytes, not only the payload, so header bytes stay available afterwards.
                case MessageType.MESS_CLEAR_COUNTERS:
                    return new ClearCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                
                // MESS_CURRENT_MODULE_ERROR builds CurrentModuleErrorResponse; MESS_MODULE_ERROR
                // further down builds ModuleErrorResponse, a separate class.
                case MessageType.MESS_CURRENT_MODULE_ERROR:
                    return new CurrentModuleErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // DriveToPositionResponse is one of several movement-related replies; each has its
                // own label, and none shares a class with another.
                case MessageType.MESS_DRIVE_TO_POSITION:
                    return new DriveToPositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_EVENT builds EventResponse, distinct from MESS_SERVICE_EVENT and
                // MESS_READ_SERVICE_EVENT further down.
                case MessageType.MESS_EVENT:
                    return new EventResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The ADC replies are split over three labels: MESS_GET_ADC here,
                // MESS_GET_ADC_GAIN_OFFSET next and MESS_RAW_ADC further down, each with its own
                // class.
                case MessageType.MESS_GET_ADC:
                    return new GetAdcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetAdcGainOffsetResponse pairs with MESS_SET_ADC_GAIN_OFFSET further down, which
                // builds SetAdcGainOffsetResponse; a get and its set are never the same class
                // here.
                case MessageType.MESS_GET_ADC_GAIN_OFFSET:
                    return new GetAdcGainOffsetResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetBatteryVoltageResponse is built from the stripped bytes alone plus the
                // addresses; no voltage value is read by this method.
                case MessageType.MESS_GET_BATTERY_VOLTAGE:
                    return new GetBatteryVoltageResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_EE_COUNTER builds GetEeCounterResponse; its set counterpart,
                // MESS_SET_EE_COUNTER, is handled further down with SetEeCounterResponse.
                case MessageType.MESS_GET_EE_COUNTER:
                    return new GetEeCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_EE_PARAMETER and MESS_GET_PARAMETER are separate labels with separate
                // classes; the EE variant pairs with MESS_SET_EE_PARAMETER below.
                case MessageType.MESS_GET_EE_PARAMETER:
                    return new GetEeParameterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_HEAVY_LIFT builds GetHeavyLiftResponse, separate from
                // MESS_GET_TOTAL_LIFT and MESS_LOG_LIFT further down.
                case MessageType.MESS_GET_HEAVY_LIFT:
                    return new GetHeavyLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetHoistIdResponse pairs with MESS_SET_HOIST_ID further down; both are built
                // identically from the header and payload.
                case MessageType.MESS_GET_HOIST_ID:
                    return new GetHoistIdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_HOIST_SERIAL and MESS_GET_SERIAL are separate labels: this one builds
                // GetHoistSerialResponse, the other GetSerialResponse.
                case MessageType.MESS_GET_HOIST_SERIAL:
                    return new GetHoistSerialResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_LOG builds GetLogResponse; LOG_LIFT and LOG_SEEK further down have
                // their own labels and classes.
                case MessageType.MESS_GET_LOG:
                    return new GetLogResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetParameterResponse is not the EE parameter reply above; the two differ by enum
                // member and class.
                case MessageType.MESS_GET_PARAMETER:
                    return new GetParameterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Power appears under three labels: MESS_GET_POWER here, MESS_POWER and
                // MESS_SET_POWER further down, each mapped to its own class.
                case MessageType.MESS_GET_POWER:
                    return new GetPowerResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetSerialResponse pairs with MESS_SET_SERIAL further down, which builds
                // SetSerialResponse.
                case MessageType.MESS_GET_SERIAL:
                    return new GetSerialResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_SERVICE builds GetServiceResponse; MESS_SET_SERVICE further down builds
                // SetServiceResponse.
                case MessageType.MESS_GET_SERVICE:
                    return new GetServiceResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };


                // GetStateResponse is the general state reply; GET_TRAINER_STATE above maps to a
                // different class.
                case MessageType.MESS_GET_STATE:
                    return new GetStateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetSwitchResponse receives the stripped payload as its only source of data
                // besides the two addresses.
                case MessageType.MESS_GET_SWITCH:
                    return new GetSwitchResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_TIME builds GetTimeResponse; MESS_SET_TIME further down builds
                // SetTimeResponse.
                case MessageType.MESS_GET_TIME:
                    return new GetTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetTotalLiftResponse sits apart from GetHeavyLiftResponse above; both are routed
                // only by their own enum members.
                case MessageType.MESS_GET_TOTAL_LIFT:
                    return new GetTotalLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_WEIGHT builds GetWeightResponse, while MESS_WEIGHING further down
                // builds WeighingResponse; the two are separate labels.
                case MessageType.MESS_GET_WEIGHT:
                    return new GetWeightResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // IdentifyResponse, like every object built here, is returned immediately, so no
                // later code in this method can change it.
                case MessageType.MESS_IDENTIFY:
                    return new IdentifyResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_INSTALLATION_INFO builds InstallationInfoResponse;
                // MESS_SET_INSTALLATION_MOTOR below builds a different class.
                case MessageType.MESS_INSTALLATION_INFO:
                    return new InstallationInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // KeepAliveResponse is built even if the payload is empty, as far as this method
                // goes; any rule about its length belongs to the constructor.
                case MessageType.MESS_KEEP_ALIVE:
                    return new KeepAliveResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // LastWeekResponse is separate from AverageWeekResponse above; each label maps to
                // one class.
                case MessageType.MESS_LAST_WEEK:
                    return new LastWeekResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_LOG_LIFT builds LogLiftResponse, distinct from GetLogResponse above and
                // LogSeekResponse next.
                case MessageType.MESS_LOG_LIFT:
                    return new LogLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // LogSeekResponse is reached only when GetMessageType returns MESS_LOG_SEEK
                // exactly.
                case MessageType.MESS_LOG_SEEK:
                    return new LogSeekResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // ModuleSetupResponse is built from the same three arguments as every other
                // branch.
                case MessageType.MESS_MODULE_SETUP:
                    return new ModuleSetupResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // ModuleErrorResponse is the counterpart to CurrentModuleErrorResponse above; each
                // has its own label.
                case MessageType.MESS_MODULE_ERROR:
                    return new ModuleErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Four movement replies follow: BACKWARD, DOWN, FORWARD and UP, each with its own
                // label and class; PAUSE, STEP_FORWARD and STOP come later.
                case MessageType.MESS_MOVE_BACKWARD:
                    return new MoveBackwardResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MoveDownResponse gets the destination address first, cast from byte 3, and the
                // source second, cast from byte 2.
                case MessageType.MESS_MOVE_DOWN:
                    return new MoveDownResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_MOVE_FORWARD and MESS_STEP_FORWARD further down are separate labels,
                // building MoveForwardResponse and StepForwardResponse.
                case MessageType.MESS_MOVE_FORWARD:
                    return new MoveForwardResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MoveUpResponse is the last of the four move replies in this run.
                case MessageType.MESS_MOVE_UP:
                    return new MoveUpResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_PAUSE_MOVE builds PauseMoveMessage, whose name lacks the Response suffix
                // that its neighbours carry; it is still returned as a Hoist.Message with the same
                // arguments and MessageBytes as the rest.
                case MessageType.MESS_PAUSE_MOVE:
                    return new PauseMoveMessage(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // PdaFunctionResponse is built like the others; this method gives it no more than
                // the header addresses, stripped bytes and full list.
                case MessageType.MESS_PDA_FUNCTION:
                    return new PdaFunctionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_POPUP and MESS_POPUP_EX are separate labels, building PopupResponse and
                // PopupExResponse; the MPC block also has a SHOW_POPUP label with its own class.
                case MessageType.MESS_POPUP:
                    return new PopupResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // PopupExResponse is reached only for MESS_POPUP_EX, never for MESS_POPUP.
                case MessageType.MESS_POPUP_EX:
                    return new PopupExResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_POSITION builds PositionResponse, separate from SET_POSITION and
                // DRIVE_TO_POSITION.
                case MessageType.MESS_POSITION:
                    return new PositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // PowerResponse is one of three power-related classes; the enum member alone
                // decides which one is built.
                case MessageType.MESS_POWER:
                    return new PowerResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_PWM builds PwmResponse and MESS_PWM_DIRECTION builds PwmDirectionResponse;
                // each has its own label.
                case MessageType.MESS_PWM:
                    return new PwmResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // PwmDirectionResponse receives the payload only in its stripped form at
                // construction.
                case MessageType.MESS_PWM_DIRECTION:
                    return new PwmDirectionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // RawAdcResponse is the third ADC-related class, distinct from the GET_ADC and
                // GAIN_OFFSET replies above.
                case MessageType.MESS_RAW_ADC:
                    return new RawAdcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_READ_SERVICE_EVENT builds ReadServiceEventResponse, separate from
                // MESS_SERVICE_EVENT below and MESS_EVENT above.
                case MessageType.MESS_READ_SERVICE_EVENT:
                    return new ReadServiceEventResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetRelayResponse is built from the header addresses and stripped payload; no
                // relay state is read here.
                case MessageType.MESS_SET_RELAY:
                    return new SetRelayResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SanityResponse follows the common pattern; its constructor sees the stripped
                // bytes, and MessageBytes is filled in afterwards.
                case MessageType.MESS_SANITY:
                    return new SanityResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // ServiceEventResponse is reached only by MESS_SERVICE_EVENT; the read variant
                // above has its own label.
                case MessageType.MESS_SERVICE_EVENT:
                    return new ServiceEventResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SERVICE_LOG_INFO builds ServiceLogInfoResponse, separate from the other log
                // labels.
                case MessageType.MESS_SERVICE_LOG_INFO:
                    return new ServiceLogInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetAdcGainOffsetResponse is the set counterpart of GetAdcGainOffsetResponse
                // above.
                case MessageType.MESS_SET_ADC_GAIN_OFFSET:
                    return new SetAdcGainOffsetResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SET_DEFAULT builds SetDefaultResponse; the SC_ and MPC_ blocks have their
                // own DEFAULT_SETTINGS labels with separate classes.
                case MessageType.MESS_SET_DEFAULT:
                    return new SetDefaultResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetEeCounterResponse pairs with GetEeCounterResponse above.
                case MessageType.MESS_SET_EE_COUNTER:
                    return new SetEeCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetEeParameterResponse pairs with GetEeParameterResponse above; no set class is
                // shared with a get class in this switch.
                case MessageType.MESS_SET_EE_PARAMETER:
                    return new SetEeParameterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetHoistIdResponse is the set counterpart of GetHoistIdResponse.
                case MessageType.MESS_SET_HOIST_ID:
                    return new SetHoistIdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetHoistSerialResponse pairs with GetHoistSerialResponse; SET_SERIAL below is a
                // separate label.
                case MessageType.MESS_SET_HOIST_SERIAL:
                    return new SetHoistSerialResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SET_INSTALLATION_MOTOR builds SetInstallationMotorResponse; the MPC block
                // has separate INSTALLATION_MOTOR labels and classes.
                case MessageType.MESS_SET_INSTALLATION_MOTOR:
                    return new SetInstallationMotorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetPositionResponse is separate from SetScalePositionResponse above; each member
                // picks its own class.
                case MessageType.MESS_SET_POSITION:
                    return new SetPositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetPowerResponse completes the three power labels.
                case MessageType.MESS_SET_POWER:
                    return new SetPowerResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetSerialResponse pairs with GetSerialResponse above.
                case MessageType.MESS_SET_SERIAL:
                    return new SetSerialResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetServiceResponse pairs with GetServiceResponse above.
                case MessageType.MESS_SET_SERVICE:
                    return new SetServiceResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SET_SYSTEM_ID builds SetSystemIdResponse; there is no matching get label in
                // this switch.
                case MessageType.MESS_SET_SYSTEM_ID:
                    return new SetSystemIdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SetTimeResponse pairs with GetTimeResponse; the SC_ and MPC_ blocks use RTC
                // labels with their own classes.
                case MessageType.MESS_SET_TIME:
                    return new SetTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SHOW_PARAMETERS builds ShowParametersResponse, apart from both parameter
                // get labels.
                case MessageType.MESS_SHOW_PARAMETERS:
                    return new ShowParametersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SoundResponse is built with no sound-specific handling in this method.
                case MessageType.MESS_SOUND:
                    return new SoundResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_SERVICE_REMIND and MESS_SERVICE_STOP are separate labels, building
                // ServiceRemindResponse and ServiceStopResponse.
                case MessageType.MESS_SERVICE_REMIND:
                    return new ServiceRemindResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // ServiceStopResponse is unrelated to StopMoveResponse below as far as routing
                // goes; different members, different classes.
                case MessageType.MESS_SERVICE_STOP:
                    return new ServiceStopResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_STAT_CLEAR builds StatClearResponse, separate from CLEAR_COUNTERS and
                // TM_CLEAR.
                case MessageType.MESS_STAT_CLEAR:
                    return new StatClearResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_STATUS builds StatusMessageResponse; the class name adds Message before
                // Response, so it differs in shape from most names here.
                case MessageType.MESS_STATUS:
                    return new StatusMessageResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // StepForwardResponse is separate from MoveForwardResponse above.
                case MessageType.MESS_STEP_FORWARD:
                    return new StepForwardResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // StopMoveResponse is reached only by MESS_STOP_MOVE; MESS_PAUSE_MOVE above builds
                // a different class.
                case MessageType.MESS_STOP_MOVE:
                    return new StopMoveResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // SystemTestResponse is built like every other branch; this method runs no test
                // logic of its own.
                case MessageType.MESS_SYSTEM_TEST:
                    return new SystemTestResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                
                // MESS_TARE builds TareResponse, not TareScaleResponse; the two tare labels are
                // separate enum members.
                case MessageType.MESS_TARE:
                    return new TareResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // TestBrakeResponse is the counterpart label to SET_BRAKE above, each with its own
                // class.
                case MessageType.MESS_TEST_BRAKE:
                    return new TestBrakeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Three TM labels follow, CLEAR, IN and SET, each mapped to its own class.
                case MessageType.MESS_TM_CLEAR:
                    return new TmClearResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // TmInResponse is reached only by MESS_TM_IN.
                case MessageType.MESS_TM_IN:
                    return new TmInResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // TmSetResponse closes the TM group.
                case MessageType.MESS_TM_SET:
                    return new TmSetResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_TURNOFF builds TurnoffResponse with the usual arguments.
                case MessageType.MESS_TURNOFF:
                    return new TurnoffResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_GET_VERSION builds GetVersionResponse; the SC_ and MPC_ blocks have their
                // own firmware and protocol version labels.
                case MessageType.MESS_GET_VERSION:
                    return new GetVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                
                // WeighingResponse is separate from GetWeightResponse above.
                case MessageType.MESS_WEIGHING:
                    return new WeighingResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The MESS_WIFI_ run below builds WifiMessage classes, which lack the Response
                // suffix. MESS_WIFI_AP_SSID maps to WifiMessageSsid, whose name drops the AP part.
                case MessageType.MESS_WIFI_AP_SSID:
                    return new WifiMessageSsid(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WifiMessageArea receives the stripped payload; this method does not parse any
                // WiFi field itself.
                case MessageType.MESS_WIFI_AREA:
                    return new WifiMessageArea(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_BAND builds WifiMessageBand; the MPC block has separate GET and SET
                // WIFI_BAND labels with their own classes.
                case MessageType.MESS_WIFI_BAND:
                    return new WifiMessageBand(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WifiMessageConfigPassword is built from the same three arguments as the others;
                // the bytes stay in MessageBytes unchanged.
                case MessageType.MESS_WIFI_CONFIG_PASSWORD:
                    return new WifiMessageConfigPassword(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WifiMessageDns is reached only by MESS_WIFI_DNS.
                case MessageType.MESS_WIFI_DNS:
                    return new WifiMessageDns(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_EAP_METHOD builds WifiMessageEap, whose name drops the Method part of
                // the member name.
                case MessageType.MESS_WIFI_EAP_METHOD:
                    return new WifiMessageEap(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_GATE_WAY, spelled with an underscore inside, maps to
                // WifiMessageGateway.
                case MessageType.MESS_WIFI_GATE_WAY:
                    return new WifiMessageGateway(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_HOST_IP builds WifiMessageHostIp, separate from HOST_URL and HOST_PORT
                // below.
                case MessageType.MESS_WIFI_HOST_IP:
                    return new WifiMessageHostIp(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WifiMessageHostUrl is built like every other WiFi case despite its different
                // brace indentation; layout has no effect on behaviour.
                case MessageType.MESS_WIFI_HOST_URL:
                    return new WifiMessageHostUrl(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                {
                    MessageBytes = messageBytesList
                };

                // WifiMessageHostPort is the third host-related WiFi label.
                case MessageType.MESS_WIFI_HOST_PORT:
                    return new WifiMessageHostPort(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_IP builds WifiMessageIp, separate from MESS_WIFI_IP_STATUS at the top,
                // which builds GetIpStatusResponse.
                case MessageType.MESS_WIFI_IP:
                    return new WifiMessageIp(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WifiMessageProtection is reached only by MESS_WIFI_PROTECTION.
                case MessageType.MESS_WIFI_PROTECTION:
                    return new WifiMessageProtection(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_SUB_NET maps to WifiMessageSubnet.
                case MessageType.MESS_WIFI_SUB_NET:
                    return new WifiMessageSubnet(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_WEP_KEY builds WifiMessageWep, whose name drops the Key part.
                case MessageType.MESS_WIFI_WEP_KEY:
                    return new WifiMessageWep(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_WPA_PSK builds WifiMessageWpaPsk; the MPC block has separate WPA_PSK
                // labels with Hoist.Mpc classes.
                case MessageType.MESS_WIFI_WPA_PSK:
                    return new WifiMessageWpaPsk(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_RESPONSE builds WifiMessageResponse; it is a regular label like the
                // others, not a fallback for WiFi types without a case.
                case MessageType.MESS_WIFI_RESPONSE:
                    return new WifiMessageResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MESS_WIFI_EAP_PASSWORD builds WifiMessageEapPassword; the MPC block's EAP
                // password labels map to different classes.
                case MessageType.MESS_WIFI_EAP_PASSWORD:
                    return new WifiMessageEapPassword(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                {
                    MessageBytes = messageBytesList
                };

                // WifiMessageEapUsername pairs in naming with the EAP password case above; each is
                // its own label.
                case MessageType.MESS_WIFI_EAP_USERNAME:
                    return new WifiMessageEapUsername(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                {
                    MessageBytes = messageBytesList
                };

                // MESS_WIFI_MAC_ADDRESS builds WifiMessageMacAddress.
                case MessageType.MESS_WIFI_MAC_ADDRESS:
                    return new WifiMessageMacAddress(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                // WifiMessageCustomerId is the last MESS_ label; the SC_ block follows.
                case MessageType.MESS_WIFI_CUSTOMER_ID:
                    return new WifiMessageCustomerId(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };


                //Hoist:Sc functions
                case MessageType.SC_MESSAGE_GET_FIRMWARE_VERSION:
                    // SC_ members map to classes written with a Hoist.Sc prefix. Names such as
                    // RebootResponse, GetLiftTurboSettingsResponse and GetRtcResponse appear under
                    // both Hoist.Sc and Hoist.Mpc in this switch, so the prefix is what chooses
                    // between them; an unqualified name would not pick either.
                    return new Hoist.Sc.GetFirmwareVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_REBOOT:
                    // Hoist.Sc.RebootResponse is built for SC_MESSAGE_REBOOT; MPC_MESSAGE_REBOOT
                    // further down builds Hoist.Mpc.RebootResponse instead.
                    return new Hoist.Sc.RebootResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_PROTOCOL_VERSION:
                    // Which of an SC_ and an MPC_ pair arrives depends on GetMessageType, which is
                    // given only the byte list and isMpcMessage.
                    return new Hoist.Sc.GetProtocolVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_ENTER_BOOTLOADER:
                    // Hoist.Sc.EnterBootloaderResponse is built like the rest; this method does
                    // nothing else for this type.
                    return new Hoist.Sc.EnterBootloaderResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_FIRMWARE_MODE:
                    // GetFirmwareModeResponse has no MPC_ twin in this switch; only the SC_ label
                    // reaches it.
                    return new Hoist.Sc.GetFirmwareModeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_LIFT_TURBO_SETTINGS:
                    // The SC_ lift turbo settings have a get and a set label, each with its own
                    // Hoist.Sc class; the MPC_ block repeats the pair with Hoist.Mpc classes.
                    return new Hoist.Sc.GetLiftTurboSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_LIFT_TURBO_SETTINGS:
                    // Hoist.Sc.SetLiftTurboSettingsResponse is the set half of the pair above.
                    return new Hoist.Sc.SetLiftTurboSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_BATTERY_SETTINGS:
                    // SC_MESSAGE_GET_BATTERY_SETTINGS and the set label next map to Hoist.Sc
                    // classes of matching names.
                    return new Hoist.Sc.GetBatterySettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_BATTERY_SETTINGS:
                    // Hoist.Sc.SetBatterySettingsResponse is reached only by the SC_ set label,
                    // never by the MPC_ one.
                    return new Hoist.Sc.SetBatterySettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_CHARGER_SETTINGS:
                    // The charger settings follow the same get and set pattern within Hoist.Sc.
                    return new Hoist.Sc.GetChargerSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_CHARGER_SETTINGS:
                    // Hoist.Sc.SetChargerSettingsResponse pairs with the get case above.
                    return new Hoist.Sc.SetChargerSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_LIFT_SETTINGS:
                    // Lift settings, get and set, each map to their own Hoist.Sc class.
                    return new Hoist.Sc.GetLiftSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_LIFT_SETTINGS:
                    // Hoist.Sc.SetLiftSettingsResponse is the set counterpart of the lift settings
                    // get.
                    return new Hoist.Sc.SetLiftSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_MOTOR_CALIBRATION:
                    // Motor calibration has a get and a set label here, and another pair in the
                    // MPC_ block.
                    return new Hoist.Sc.GetMotorCalibrationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_MOTOR_CALIBRATION:
                    // Hoist.Sc.SetMotorCalibrationResponse pairs with the get above.
                    return new Hoist.Sc.SetMotorCalibrationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_HOIST_SETTINGS:
                    // Hoist settings, get and set, follow the same pattern with Hoist.Sc classes.
                    return new Hoist.Sc.GetHoistSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_HOIST_SETTINGS:
                    // Hoist.Sc.SetHoistSettingsResponse is built only for
                    // SC_MESSAGE_SET_HOIST_SETTINGS.
                    return new Hoist.Sc.SetHoistSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_NOTIFICATION_SETTINGS:
                    // Notification settings have a get and a set label, plus status and
                    // test-trigger labels further down.
                    return new Hoist.Sc.GetNotificationSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_NOTIFICATION_SETTINGS:
                    // Hoist.Sc.SetNotificationSettingsResponse pairs with the get above.
                    return new Hoist.Sc.SetNotificationSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_HOIST_PRODUCT_INFO:
                    // Hoist product info appears here as set then get; the order of cases has no
                    // effect on routing.
                    return new Hoist.Sc.SetHoistProductInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_HOIST_PRODUCT_INFO:
                    // Hoist.Sc.GetHoistProductInfoResponse is the get half of the product info
                    // pair.
                    return new Hoist.Sc.GetHoistProductInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_DEFAULT_SETTINGS:
                    // SC_MESSAGE_DEFAULT_SETTINGS builds Hoist.Sc.DefaultSettingsResponse,
                    // separate from MESS_SET_DEFAULT above and from the MPC_ default label.
                    return new Hoist.Sc.DefaultSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_BATTERY_STATUS:
                    // Hoist.Sc.GetBatteryStatusResponse is distinct from the battery settings
                    // classes above.
                    return new Hoist.Sc.GetBatteryStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_CALIBRATE_BATTERY:
                    // SC_MESSAGE_CALIBRATE_BATTERY builds its own class; the MPC_ block has a
                    // same-named Hoist.Mpc class.
                    return new Hoist.Sc.CalibrateBatteryResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_RESET_BATTERY_STATES:
                    // Hoist.Sc.ResetBatteryStatesResponse is built only for the SC_ label.
                    return new Hoist.Sc.ResetBatteryStatesResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_1:
                    // Production data is split into three parts, each with its own get label and
                    // class here and its own set label further down, so a reply for one part never
                    // lands in another part's class.
                    return new Hoist.Sc.GetProductionDataPart1Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_2:
                    // Hoist.Sc.GetProductionDataPart2Response is the second of the three
                    // production data gets.
                    return new Hoist.Sc.GetProductionDataPart2Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_3:
                    // Hoist.Sc.GetProductionDataPart3Response is the third production data get.
                    return new Hoist.Sc.GetProductionDataPart3Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_CHARGER_STATUS:
                    // Hoist.Sc.GetChargerStatusResponse is separate from the charger settings
                    // classes.
                    return new Hoist.Sc.GetChargerStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_RTC:
                    // The RTC has get and set labels; these are separate from MESS_GET_TIME and
                    // MESS_SET_TIME in the first block.
                    return new Hoist.Sc.GetRtcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_RTC:
                    // Hoist.Sc.SetRtcResponse pairs with the RTC get above.
                    return new Hoist.Sc.SetRtcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_NOTIFICATION_STATUS:
                    // Hoist.Sc.GetNotificationStatusResponse is distinct from the notification
                    // settings classes.
                    return new Hoist.Sc.GetNotificationStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_TRIGGER_TEST_NOTIFICATION:
                    // SC_MESSAGE_TRIGGER_TEST_NOTIFICATION builds its own Hoist.Sc class.
                    return new Hoist.Sc.TriggerTestNotificationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_LIFT_STATUS:
                    // Hoist.Sc.GetLiftStatusResponse is the SC_ lift status reply; the MPC_ block
                    // has its own.
                    return new Hoist.Sc.GetLiftStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_SYSTICK:
                    // Hoist.Sc.GetSystickResponse has no MPC_ twin in this switch.
                    return new Hoist.Sc.GetSystickResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_BOOT_INFO:
                    // Hoist.Sc.GetBootInfoResponse is reached only by SC_MESSAGE_GET_BOOT_INFO.
                    return new Hoist.Sc.GetBootInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_MOTOR_STATUS:
                    // Motor and tacho status follow as separate labels.
                    return new Hoist.Sc.GetMotorStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_TACHO_STATUS:
                    // Hoist.Sc.GetTachoStatusResponse is separate from the stored tacho position
                    // classes next.
                    return new Hoist.Sc.GetTachoStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_TACHO_POSITION:
                    // A long run of stored-value labels starts here, each with a get and a set and
                    // its own class per label.
                    return new Hoist.Sc.GetStoredTachoPositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_TACHO_POSITION:
                    // Hoist.Sc.SetStoredTachoPositionResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredTachoPositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_BATTERY_STATE:
                    // Stored battery state has get and set labels with matching Hoist.Sc classes.
                    return new Hoist.Sc.GetStoredBatteryStateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_BATTERY_STATE:
                    // Hoist.Sc.SetStoredBatteryStateResponse is the set half of that pair.
                    return new Hoist.Sc.SetStoredBatteryStateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFTS:
                    // Stored total lifts, get and set, each map to their own class.
                    return new Hoist.Sc.GetStoredTotalLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFTS:
                    // Hoist.Sc.SetStoredTotalLiftsResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredTotalLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_HEAVY_LIFTS:
                    // Stored heavy lifts follow the same get and set pattern.
                    return new Hoist.Sc.GetStoredHeavyLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_HEAVY_LIFTS:
                    // Hoist.Sc.SetStoredHeavyLiftsResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredHeavyLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_NORMALIZED_LIFTS:
                    // Stored normalized lifts, get and set, each have their own label.
                    return new Hoist.Sc.GetStoredNormalizedLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_NORMALIZED_LIFTS:
                    // Hoist.Sc.SetStoredNormalizedLiftsResponse is the set half.
                    return new Hoist.Sc.SetStoredNormalizedLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_OVERLOAD_LIFTS:
                    // Stored overload lifts follow with their own get and set classes.
                    return new Hoist.Sc.GetStoredOverloadLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_OVERLOAD_LIFTS:
                    // Hoist.Sc.SetStoredOverloadLiftsResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredOverloadLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_SERVICE_COUNTERS:
                    // Stored service counters, get and set, map to their own classes.
                    return new Hoist.Sc.GetStoredServiceCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_SERVICE_COUNTERS:
                    // Hoist.Sc.SetStoredServiceCountersResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredServiceCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_DEFAULT_PERSISTENT_DATA:
                    // SC_MESSAGE_DEFAULT_PERSISTENT_DATA builds its own class, separate from
                    // DEFAULT_SETTINGS above.
                    return new Hoist.Sc.DefaultPersistentDataResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER:
                    // The emergency stop and emergency lower counters each have get and set
                    // labels.
                    return new Hoist.Sc.GetStoredEmergencyStopCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER:
                    // Hoist.Sc.SetStoredEmergencyStopCounterResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredEmergencyStopCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER:
                    // Hoist.Sc.GetStoredEmergencyLowerCounterResponse is separate from the stop
                    // counter classes.
                    return new Hoist.Sc.GetStoredEmergencyLowerCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER:
                    // Hoist.Sc.SetStoredEmergencyLowerCounterResponse is the set half of the lower
                    // counter pair.
                    return new Hoist.Sc.SetStoredEmergencyLowerCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME:
                    // Stored total lift time has get and set labels like the counters above.
                    return new Hoist.Sc.GetStoredTotalLiftTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME:
                    // Hoist.Sc.SetStoredTotalLiftTimeResponse pairs with the get above.
                    return new Hoist.Sc.SetStoredTotalLiftTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_LOG_ERROR:
                    // The error log has get, delete and add labels, each with its own class.
                    return new Hoist.Sc.GetLogErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_DELETE_LOGS_ERROR:
                    // The SC_ delete label is DELETE_LOGS_ERROR, with a plural Logs, and builds
                    // DeleteLogsErrorResponse; the MPC_ block uses DELETE_LOG_ERROR.
                    return new Hoist.Sc.DeleteLogsErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_ADD_LOG_ERROR:
                    // Hoist.Sc.AddLogErrorResponse closes the error log trio.
                    return new Hoist.Sc.AddLogErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_LIFT_AUTO_MOVE:
                    // SC_MESSAGE_LIFT_AUTO_MOVE builds a Hoist.Sc class;
                    // MPC_MESSAGE_LIFT_AUTO_MOVE builds the Hoist.Mpc one.
                    return new Hoist.Sc.LiftAutoMoveResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_1:
                    // The three production data set labels follow, one per part, matching the gets
                    // above.
                    return new Hoist.Sc.SetProductionDataPart1Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_2:
                    // Hoist.Sc.SetProductionDataPart2Response is the set for part 2.
                    return new Hoist.Sc.SetProductionDataPart2Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_3:
                    // Hoist.Sc.SetProductionDataPart3Response is the set for part 3.
                    return new Hoist.Sc.SetProductionDataPart3Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES:
                    // Hoist special features, get and set, are the last SC_ labels.
                    return new Hoist.Sc.GetHoistSpecialFeaturesResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
                case MessageType.SC_MESSAGE_SET_HOIST_SPECIAL_FEATURES:
                    // Hoist.Sc.SetHoistSpecialFeaturesResponse closes the SC_ block; the MPC_
                    // block follows.
                    return new Hoist.Sc.SetHoistSpecialFeaturesResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };


                //Hoist:Mpc functions
                case MessageType.MPC_MESSAGE_GET_LIFT_TURBO_SETTINGS:
                    // MPC_ members map to classes written with a Hoist.Mpc prefix. Many of these
                    // names match Hoist.Sc classes above, so the prefix must stay in place;
                    // removing it would leave the name without a single binding.
                    return new Hoist.Mpc.GetLiftTurboSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetLiftTurboSettingsResponse is the MPC_ twin of the SC_ set above.
                case MessageType.MPC_MESSAGE_SET_LIFT_TURBO_SETTINGS:
                    return new Hoist.Mpc.SetLiftTurboSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ battery settings, get and set, map to Hoist.Mpc classes of matching names.
                case MessageType.MPC_MESSAGE_GET_BATTERY_SETTINGS:
                    return new Hoist.Mpc.GetBatterySettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetBatterySettingsResponse is reached only for the MPC_ set label.
                case MessageType.MPC_MESSAGE_SET_BATTERY_SETTINGS:
                    return new Hoist.Mpc.SetBatterySettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ charger settings follow the same get and set pattern.
                case MessageType.MPC_MESSAGE_GET_CHARGER_SETTINGS:
                    return new Hoist.Mpc.GetChargerSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetChargerSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_CHARGER_SETTINGS:
                    return new Hoist.Mpc.SetChargerSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ lift settings, get and set.
                case MessageType.MPC_MESSAGE_GET_LIFT_SETTINGS:
                    return new Hoist.Mpc.GetLiftSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetLiftSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_LIFT_SETTINGS:
                    return new Hoist.Mpc.SetLiftSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ motor calibration, get and set.
                case MessageType.MPC_MESSAGE_GET_MOTOR_CALIBRATION:
                    return new Hoist.Mpc.GetMotorCalibrationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetMotorCalibrationResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_MOTOR_CALIBRATION:
                    return new Hoist.Mpc.SetMotorCalibrationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Horizontal settings have no SC_ twin in this switch; only these MPC_ labels
                // reach them.
                case MessageType.MPC_MESSAGE_GET_HORIZONTAL_SETTINGS:
                    return new Hoist.Mpc.GetHorizontalSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetHorizontalSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_HORIZONTAL_SETTINGS:
                    return new Hoist.Mpc.SetHorizontalSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ hoist settings, get and set.
                case MessageType.MPC_MESSAGE_GET_HOIST_SETTINGS:
                    return new Hoist.Mpc.GetHoistSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetHoistSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_HOIST_SETTINGS:
                    return new Hoist.Mpc.SetHoistSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ notification settings, get and set.
                case MessageType.MPC_MESSAGE_GET_NOTIFICATION_SETTINGS:
                    return new Hoist.Mpc.GetNotificationSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetNotificationSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_NOTIFICATION_SETTINGS:
                    return new Hoist.Mpc.SetNotificationSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Service settings have get and set labels only in the MPC_ block.
                case MessageType.MPC_MESSAGE_GET_SERVICE_SETTINGS:
                    return new Hoist.Mpc.GetServiceSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetServiceSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_SERVICE_SETTINGS:
                    return new Hoist.Mpc.SetServiceSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // CLM settings, get and set, exist only as MPC_ labels here.
                case MessageType.MPC_MESSAGE_GET_CLM_SETTINGS:
                    return new Hoist.Mpc.GetClmSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetClmSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_CLM_SETTINGS:
                    return new Hoist.Mpc.SetClmSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ WiFi settings, get and set, are separate from the MESS_WIFI_ labels in the
                // first block.
                case MessageType.MPC_MESSAGE_GET_WIFI_SETTINGS:
                    return new Hoist.Mpc.GetWifiSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_SETTINGS:
                    return new Hoist.Mpc.SetWifiSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // IR settings, get and set, exist only in the MPC_ block.
                case MessageType.MPC_MESSAGE_GET_IR_SETTINGS:
                    return new Hoist.Mpc.GetIrSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetIrSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_IR_SETTINGS:
                    return new Hoist.Mpc.SetIrSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ trainer settings are separate from the MESS_ trainer labels in the first
                // block.
                case MessageType.MPC_MESSAGE_GET_TRAINER_SETTINGS:
                    return new Hoist.Mpc.GetTrainerSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetTrainerSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_TRAINER_SETTINGS:
                    return new Hoist.Mpc.SetTrainerSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ hoist product info appears as set then get, as in the SC_ block.
                case MessageType.MPC_MESSAGE_SET_HOIST_PRODUCT_INFO:
                    return new Hoist.Mpc.SetHoistProductInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetHoistProductInfoResponse is the get half of that pair.
                case MessageType.MPC_MESSAGE_GET_HOIST_PRODUCT_INFO:
                    return new Hoist.Mpc.GetHoistProductInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_DEFAULT_SETTINGS builds Hoist.Mpc.DefaultSettingsResponse, the MPC_
                // twin of the SC_ class.
                case MessageType.MPC_MESSAGE_DEFAULT_SETTINGS:
                    return new Hoist.Mpc.DefaultSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Scale settings, get and set, exist only in the MPC_ block.
                case MessageType.MPC_MESSAGE_GET_SCALE_SETTINGS:
                    return new Hoist.Mpc.GetScaleSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetScaleSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_SCALE_SETTINGS:
                    return new Hoist.Mpc.SetScaleSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Installation motor settings, get and set, are separate from
                // MESS_SET_INSTALLATION_MOTOR in the first block.
                case MessageType.MPC_MESSAGE_GET_INSTALLATION_MOTOR_SETTINGS:
                    return new Hoist.Mpc.GetInstallationMotorSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetInstallationMotorSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_INSTALLATION_MOTOR_SETTINGS:
                    return new Hoist.Mpc.SetInstallationMotorSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ battery status, calibration and reset follow as separate labels.
                case MessageType.MPC_MESSAGE_GET_BATTERY_STATUS:
                    return new Hoist.Mpc.GetBatteryStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.CalibrateBatteryResponse is the MPC_ twin of the SC_ class.
                case MessageType.MPC_MESSAGE_CALIBRATE_BATTERY:
                    return new Hoist.Mpc.CalibrateBatteryResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.ResetBatteryStatesResponse is reached only by the MPC_ label.
                case MessageType.MPC_MESSAGE_RESET_BATTERY_STATES:
                    return new Hoist.Mpc.ResetBatteryStatesResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // GetMpcHardwareInfoResponse has no SC_ twin here.
                case MessageType.MPC_MESSAGE_GET_MPC_HARDWARE_INFO:
                    return new Hoist.Mpc.GetMpcHardwareInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The MPC_ production data labels alternate get and set per part, three parts in
                // all.
                case MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_1:
                    return new Hoist.Mpc.GetMpcProductionDataPart1Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetMpcProductionDataPart1Response is the set for part 1.
                case MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_1:
                    return new Hoist.Mpc.SetMpcProductionDataPart1Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMpcProductionDataPart2Response is the get for part 2.
                case MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_2:
                    return new Hoist.Mpc.GetMpcProductionDataPart2Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetMpcProductionDataPart2Response is the set for part 2.
                case MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_2:
                    return new Hoist.Mpc.SetMpcProductionDataPart2Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMpcProductionDataPart3Response is the get for part 3.
                case MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_3:
                    return new Hoist.Mpc.GetMpcProductionDataPart3Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetMpcProductionDataPart3Response is the set for part 3.
                case MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_3:
                    return new Hoist.Mpc.SetMpcProductionDataPart3Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetChargerStatusResponse is the MPC_ twin of the SC_ charger status.
                case MessageType.MPC_MESSAGE_GET_CHARGER_STATUS:
                    return new Hoist.Mpc.GetChargerStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ RTC has get and set labels like the SC_ block.
                case MessageType.MPC_MESSAGE_GET_RTC:
                    return new Hoist.Mpc.GetRtcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetRtcResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_RTC:
                    return new Hoist.Mpc.SetRtcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetNotificationStatusResponse is the MPC_ notification status reply.
                case MessageType.MPC_MESSAGE_GET_NOTIFICATION_STATUS:
                    return new Hoist.Mpc.GetNotificationStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.TriggerTestNotificationResponse is the MPC_ twin of the SC_ trigger.
                case MessageType.MPC_MESSAGE_TRIGGER_TEST_NOTIFICATION:
                    return new Hoist.Mpc.TriggerTestNotificationResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Horizontal status has no SC_ twin in this switch.
                case MessageType.MPC_MESSAGE_GET_HORIZONTAL_STATUS:
                    return new Hoist.Mpc.GetHorizontalStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetLiftStatusResponse is the MPC_ lift status reply.
                case MessageType.MPC_MESSAGE_GET_LIFT_STATUS:
                    return new Hoist.Mpc.GetLiftStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_LIFT_COMMAND builds LiftCommandResponse, separate from the
                // LIFT_AUTO_MOVE label further down.
                case MessageType.MPC_MESSAGE_LIFT_COMMAND:
                    return new Hoist.Mpc.LiftCommandResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Twin lift status exists only as an MPC_ label.
                case MessageType.MPC_MESSAGE_GET_TWIN_LIFT_STATUS:
                    return new Hoist.Mpc.GetTwinLiftStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetLiftProductionTestStatusResponse is reached only by its own MPC_
                // label.
                case MessageType.MPC_MESSAGE_GET_LIFT_PRODUCTION_TEST_STATUS:
                    return new Hoist.Mpc.GetLiftProductionTestStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetStrapInputsResponse has no SC_ twin here.
                case MessageType.MPC_MESSAGE_GET_STRAP_INPUTS:
                    return new Hoist.Mpc.GetStrapInputsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The MD motor and tacho status labels follow, separate from the SC_ motor and
                // tacho labels.
                case MessageType.MPC_MESSAGE_GET_MD_MOTOR_STATUS:
                    return new Hoist.Mpc.GetMdMotorStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMdTachoStatusResponse pairs in naming with the MD motor status
                // above.
                case MessageType.MPC_MESSAGE_GET_MD_TACHO_STATUS:
                    return new Hoist.Mpc.GetMdTachoStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MD production data has two get labels here and no set labels in this switch.
                case MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_1:
                    return new Hoist.Mpc.GetMdProductionDataPart1Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMdProductionDataPart2Response is the second MD production data get.
                case MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_2:
                    return new Hoist.Mpc.GetMdProductionDataPart2Response(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The MPC_ stored-value run starts here, each with a get and a set label.
                case MessageType.MPC_MESSAGE_GET_STORED_TACHO_POSITION:
                    return new Hoist.Mpc.GetStoredTachoPositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredTachoPositionResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_TACHO_POSITION:
                    return new Hoist.Mpc.SetStoredTachoPositionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored battery state, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_BATTERY_STATE:
                    return new Hoist.Mpc.GetStoredBatteryStateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredBatteryStateResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_BATTERY_STATE:
                    return new Hoist.Mpc.SetStoredBatteryStateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored total lifts, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_LIFTS:
                    return new Hoist.Mpc.GetStoredTotalLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredTotalLiftsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_LIFTS:
                    return new Hoist.Mpc.SetStoredTotalLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored heavy lifts, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_HEAVY_LIFTS:
                    return new Hoist.Mpc.GetStoredHeavyLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredHeavyLiftsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_HEAVY_LIFTS:
                    return new Hoist.Mpc.SetStoredHeavyLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored normalized lifts, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_NORMALIZED_LIFTS:
                    return new Hoist.Mpc.GetStoredNormalizedLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredNormalizedLiftsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_LIFTS:
                    return new Hoist.Mpc.SetStoredNormalizedLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored overload lifts, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_OVERLOAD_LIFTS:
                    return new Hoist.Mpc.GetStoredOverloadLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredOverloadLiftsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_OVERLOAD_LIFTS:
                    return new Hoist.Mpc.SetStoredOverloadLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored service counters, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_SERVICE_COUNTERS:
                    return new Hoist.Mpc.GetStoredServiceCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredServiceCountersResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_SERVICE_COUNTERS:
                    return new Hoist.Mpc.SetStoredServiceCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored first lift has get and set labels only in the MPC_ block.
                case MessageType.MPC_MESSAGE_GET_STORED_FIRST_LIFT:
                    return new Hoist.Mpc.GetStoredFirstLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredFirstLiftResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_FIRST_LIFT:
                    return new Hoist.Mpc.SetStoredFirstLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored lifts last week, get and set, are separate from MESS_LAST_WEEK in the
                // first block.
                case MessageType.MPC_MESSAGE_GET_STORED_LIFTS_LAST_WEEK:
                    return new Hoist.Mpc.GetStoredLiftsLastWeekResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredLiftsLastWeekResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_LIFTS_LAST_WEEK:
                    return new Hoist.Mpc.SetStoredLiftsLastWeekResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.DefaultPersistentDataResponse is the MPC_ twin of the SC_ class.
                case MessageType.MPC_MESSAGE_DEFAULT_PERSISTENT_DATA:
                    return new Hoist.Mpc.DefaultPersistentDataResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored trainer counter, get and set, exist only as MPC_ labels.
                case MessageType.MPC_MESSAGE_GET_STORED_TRAINER_COUNTER:
                    return new Hoist.Mpc.GetStoredTrainerCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredTrainerCounterResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_TRAINER_COUNTER:
                    return new Hoist.Mpc.SetStoredTrainerCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored normalized trainer lifts, get and set, are separate from the plain
                // normalized lifts above.
                case MessageType.MPC_MESSAGE_GET_STORED_NORMALIZED_TRAINER_LIFTS:
                    return new Hoist.Mpc.GetStoredNormalizedTrainerLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredNormalizedTrainerLiftsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_TRAINER_LIFTS:
                    return new Hoist.Mpc.SetStoredNormalizedTrainerLiftsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored total trainer time, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_TRAINER_TIME:
                    return new Hoist.Mpc.GetStoredTotalTrainerTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredTotalTrainerTimeResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_TRAINER_TIME:
                    return new Hoist.Mpc.SetStoredTotalTrainerTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Four installation fail or stuck counters follow, strap check, switch stuck, lock
                // fail and generic fail, each with a get and a set label.
                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationStrapCheckFailCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredInstallationStrapCheckFailCountersResponse pairs with the get
                // above.
                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationStrapCheckFailCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The switch stuck counters have their own get and set labels.
                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationSwitchStuckCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredInstallationSwitchStuckCountersResponse pairs with the get
                // above.
                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationSwitchStuckCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The lock fail counters have their own get and set labels.
                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationLockFailCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredInstallationLockFailCountersResponse pairs with the get
                // above.
                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationLockFailCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The generic fail counters have their own get and set labels.
                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_GENERIC_FAIL_COUNTERS:
                    return new Hoist.Mpc.GetStoredInstallationGenericFailCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredInstallationGenericFailCountersResponse pairs with the get
                // above.
                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_GENERIC_FAIL_COUNTERS:
                    return new Hoist.Mpc.SetStoredInstallationGenericFailCountersResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The single installation counter, separate from the four fail counter groups, has
                // get and set labels.
                case MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER:
                    return new Hoist.Mpc.GetStoredInstallationCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredInstallationCounterResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_COUNTER:
                    return new Hoist.Mpc.SetStoredInstallationCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored horizontal counter, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_HORIZONTAL_COUNTER:
                    return new Hoist.Mpc.GetStoredHorizontalCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredHorizontalCounterResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_HORIZONTAL_COUNTER:
                    return new Hoist.Mpc.SetStoredHorizontalCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored total horizontal time, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_HORIZONTAL_TIME:
                    return new Hoist.Mpc.GetStoredTotalHorizontalTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredTotalHorizontalTimeResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_HORIZONTAL_TIME:
                    return new Hoist.Mpc.SetStoredTotalHorizontalTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ emergency stop counter, get and set, are the MPC_ twins of the SC_ labels.
                case MessageType.MPC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER:
                    return new Hoist.Mpc.GetStoredEmergencyStopCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredEmergencyStopCounterResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER:
                    return new Hoist.Mpc.SetStoredEmergencyStopCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ emergency lower counter, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER:
                    return new Hoist.Mpc.GetStoredEmergencyLowerCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredEmergencyLowerCounterResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER:
                    return new Hoist.Mpc.SetStoredEmergencyLowerCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_ stored total lift time, get and set.
                case MessageType.MPC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME:
                    return new Hoist.Mpc.GetStoredTotalLiftTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredTotalLiftTimeResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME:
                    return new Hoist.Mpc.SetStoredTotalLiftTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Stored scale taring counter, get and set, exist only in the MPC_ block.
                case MessageType.MPC_MESSAGE_GET_STORED_SCALE_TARING_COUNTER:
                    return new Hoist.Mpc.GetStoredScaleTaringCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredScaleTaringCounterResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_STORED_SCALE_TARING_COUNTER:
                    return new Hoist.Mpc.SetStoredScaleTaringCounterResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The stored last weekly update timestamp has get and set labels.
                case MessageType.MPC_MESSAGE_GET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP:
                    return new Hoist.Mpc.GetStoredLastWeeklyUpdateTimestampResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetStoredLastWeeklyUpdateTimestampResponse closes the stored-value
                // run.
                case MessageType.MPC_MESSAGE_SET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP:
                    return new Hoist.Mpc.SetStoredLastWeeklyUpdateTimestampResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Two twin labels follow, NOTIFICATION_CHANGE and GO_TO_STANDBY, each with its own
                // class.
                case MessageType.MPC_MESSAGE_TWIN_NOTIFICATION_CHANGE:
                    return new Hoist.Mpc.TwinNotificationChangeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.TwinGoToStandbyResponse is reached only by its own label.
                case MessageType.MPC_MESSAGE_TWIN_GO_TO_STANDBY:
                    return new Hoist.Mpc.TwinGoToStandbyResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMpcRoleResponse has no SC_ twin here.
                case MessageType.MPC_MESSAGE_GET_MPC_ROLE:
                    return new Hoist.Mpc.GetMpcRoleResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Firmware version labels for the MPC, MD and WiFi are separate:
                // GET_MPC_FIRMWARE_VERSION here, the MD and WiFi ones further down.
                case MessageType.MPC_MESSAGE_GET_MPC_FIRMWARE_VERSION:
                    return new Hoist.Mpc.GetMpcFirmwareVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_UPGRADE_MD builds UpgradeMdResponse; its status label
                // GET_MD_FW_UPGRADE_STATUS is next.
                case MessageType.MPC_MESSAGE_UPGRADE_MD:
                    return new Hoist.Mpc.UpgradeMdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMdFwUpgradeStatusResponse pairs in naming with the MD upgrade
                // above.
                case MessageType.MPC_MESSAGE_GET_MD_FW_UPGRADE_STATUS:
                    return new Hoist.Mpc.GetMdFwUpgradeStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_MARK_UPGRADE_MPC builds MarkUpgradeMpcResponse.
                case MessageType.MPC_MESSAGE_MARK_UPGRADE_MPC:
                    return new Hoist.Mpc.MarkUpgradeMpcResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.RebootResponse is the MPC_ twin of Hoist.Sc.RebootResponse.
                case MessageType.MPC_MESSAGE_REBOOT:
                    return new Hoist.Mpc.RebootResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_UPGRADE_WIFI builds UpgradeWifiResponse; its status label comes two
                // cases later.
                case MessageType.MPC_MESSAGE_UPGRADE_WIFI:
                    return new Hoist.Mpc.UpgradeWifiResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetProtocolVersionResponse is the MPC_ twin of the SC_ protocol
                // version class.
                case MessageType.MPC_MESSAGE_GET_PROTOCOL_VERSION:
                    return new Hoist.Mpc.GetProtocolVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetWifiFwUpgradeStatusResponse pairs in naming with the WiFi upgrade
                // above.
                case MessageType.MPC_MESSAGE_GET_WIFI_FW_UPGRADE_STATUS:
                    return new Hoist.Mpc.GetWifiFwUpgradeStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetMdFirmwareVersionResponse is the MD firmware version reply.
                case MessageType.MPC_MESSAGE_GET_MD_FIRMWARE_VERSION:
                    return new Hoist.Mpc.GetMdFirmwareVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetWifiFirmwareVersionResponse is the WiFi firmware version reply.
                case MessageType.MPC_MESSAGE_GET_WIFI_FIRMWARE_VERSION:
                    return new Hoist.Mpc.GetWifiFirmwareVersionResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // A long run of MPC_ WiFi get and set labels begins; these are routed separately
                // from the MESS_WIFI_ labels in the first block.
                case MessageType.MPC_MESSAGE_GET_WIFI_BAND:
                    return new Hoist.Mpc.GetWifiBandResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiBandResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_BAND:
                    return new Hoist.Mpc.SetWifiBandResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi SSID, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_SSID:
                    return new Hoist.Mpc.GetWifiSsidResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiSsidResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_SSID:
                    return new Hoist.Mpc.SetWifiSsidResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi IP settings, get and set, separate from GET_WIFI_IP_STATUS further down.
                case MessageType.MPC_MESSAGE_GET_WIFI_IP_SETTINGS:
                    return new Hoist.Mpc.GetWifiIpSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiIpSettingsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_IP_SETTINGS:
                    return new Hoist.Mpc.SetWifiIpSettingsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi EAP username, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_EAP_USERNAME:
                    return new Hoist.Mpc.GetWifiEapUsernameResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiEapUsernameResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_EAP_USERNAME:
                    return new Hoist.Mpc.SetWifiEapUsernameResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi EAP password, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_EAP_PASSWORD:
                    return new Hoist.Mpc.GetWifiEapPasswordResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiEapPasswordResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD:
                    return new Hoist.Mpc.SetWifiEapPasswordResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi device id, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_DEVICE_ID:
                    return new Hoist.Mpc.GetWifiDeviceIdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiDeviceIdResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID:
                    return new Hoist.Mpc.SetWifiDeviceIdResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi host name, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_HOST_NAME:
                    return new Hoist.Mpc.GetWifiHostNameResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiHostNameResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME:
                    return new Hoist.Mpc.SetWifiHostNameResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi security mode, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_SECURITY_MODE:
                    return new Hoist.Mpc.GetWifiSecurityModeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiSecurityModeResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_SECURITY_MODE:
                    return new Hoist.Mpc.SetWifiSecurityModeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi EAP method, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_EAP_METHOD:
                    return new Hoist.Mpc.GetWifiEapMethodResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiEapMethodResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_EAP_METHOD:
                    return new Hoist.Mpc.SetWifiEapMethodResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi private key password, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_PRIVATE_KEY_PASSWORD:
                    return new Hoist.Mpc.GetWifiPrivateKeyPasswordResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiPrivateKeyPasswordResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_PRIVATE_KEY_PASSWORD:
                    return new Hoist.Mpc.SetWifiPrivateKeyPasswordResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi MAC address has a get label only in this switch.
                case MessageType.MPC_MESSAGE_GET_WIFI_MAC_ADDRESS:
                    return new Hoist.Mpc.GetWifiMacAddressResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiInactiveResponse has no matching get label here.
                case MessageType.MPC_MESSAGE_SET_WIFI_INACTIVE:
                    return new Hoist.Mpc.SetWifiInactiveResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_WIFI_PING_REQUEST builds WifiPingRequestResponse.
                case MessageType.MPC_MESSAGE_WIFI_PING_REQUEST:
                    return new Hoist.Mpc.WifiPingRequestResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetWifiStatusResponse is separate from GetWiFiStatusResponseGen3 in
                // the first block; each is reached by its own member.
                case MessageType.MPC_MESSAGE_GET_WIFI_STATUS:
                    return new Hoist.Mpc.GetWifiStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi NTP host, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_NTP_HOST:
                    return new Hoist.Mpc.GetWifiNtpHostResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiNtpHostResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_NTP_HOST:
                    return new Hoist.Mpc.SetWifiNtpHostResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetWifiIpStatusResponse is separate from GetIpStatusResponse at the
                // top of the switch.
                case MessageType.MPC_MESSAGE_GET_WIFI_IP_STATUS:
                    return new Hoist.Mpc.GetWifiIpStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetWifiScanResultResponse has no set label.
                case MessageType.MPC_MESSAGE_GET_WIFI_SCAN_RESULT:
                    return new Hoist.Mpc.GetWifiScanResultResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi client ports, get and set.
                case MessageType.MPC_MESSAGE_GET_WIFI_CLIENT_PORTS:
                    return new Hoist.Mpc.GetWifiClientPortsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiClientPortsResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_CLIENT_PORTS:
                    return new Hoist.Mpc.SetWifiClientPortsResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // WiFi WPA PSK, get and set, separate from MESS_WIFI_WPA_PSK in the first block.
                case MessageType.MPC_MESSAGE_GET_WIFI_WPA_PSK:
                    return new Hoist.Mpc.GetWifiWpaPskResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetWifiWpaPskResponse pairs with the get above.
                case MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK:
                    return new Hoist.Mpc.SetWifiWpaPskResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetWifiApInfoResponse has no set label.
                case MessageType.MPC_MESSAGE_GET_WIFI_AP_INFO:
                    return new Hoist.Mpc.GetWifiApInfoResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_UPDATE_CERTIFICATE builds UpdateCertificateResponse.
                case MessageType.MPC_MESSAGE_UPDATE_CERTIFICATE:
                    return new Hoist.Mpc.UpdateCertificateResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Three logs follow, lift, error and WiFi error, then trainer, each with get,
                // delete and add labels.
                case MessageType.MPC_MESSAGE_GET_LOG_LIFT:
                    return new Hoist.Mpc.GetLogLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.DeleteLogLiftResponse is the delete of the lift log trio.
                case MessageType.MPC_MESSAGE_DELETE_LOG_LIFT:
                    return new Hoist.Mpc.DeleteLogLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.AddLogLiftResponse closes the lift log trio.
                case MessageType.MPC_MESSAGE_ADD_LOG_LIFT:
                    return new Hoist.Mpc.AddLogLiftResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The MPC_ error log trio uses DELETE_LOG_ERROR, singular, unlike the SC_
                // DELETE_LOGS_ERROR.
                case MessageType.MPC_MESSAGE_GET_LOG_ERROR:
                    return new Hoist.Mpc.GetLogErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.DeleteLogErrorResponse is the delete of the error log trio.
                case MessageType.MPC_MESSAGE_DELETE_LOG_ERROR:
                    return new Hoist.Mpc.DeleteLogErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.AddLogErrorResponse closes the error log trio.
                case MessageType.MPC_MESSAGE_ADD_LOG_ERROR:
                    return new Hoist.Mpc.AddLogErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The WiFi error log trio is separate from the general error log above.
                case MessageType.MPC_MESSAGE_GET_LOG_WIFI_ERROR:
                    return new Hoist.Mpc.GetLogWifiErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.DeleteLogWifiErrorResponse is the delete of that trio.
                case MessageType.MPC_MESSAGE_DELETE_LOG_WIFI_ERROR:
                    return new Hoist.Mpc.DeleteLogWifiErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.AddLogWifiErrorResponse closes the WiFi error log trio.
                case MessageType.MPC_MESSAGE_ADD_LOG_WIFI_ERROR:
                    return new Hoist.Mpc.AddLogWifiErrorResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // The trainer log trio follows the same get, delete and add pattern.
                case MessageType.MPC_MESSAGE_GET_LOG_TRAINER:
                    return new Hoist.Mpc.GetLogTrainerResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.DeleteLogTrainerResponse is the delete of the trainer log trio.
                case MessageType.MPC_MESSAGE_DELETE_LOG_TRAINER:
                    return new Hoist.Mpc.DeleteLogTrainerResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.AddLogTrainerResponse closes the trainer log trio.
                case MessageType.MPC_MESSAGE_ADD_LOG_TRAINER:
                    return new Hoist.Mpc.AddLogTrainerResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_SHOW_POPUP builds ShowPopupResponse, separate from MESS_POPUP and
                // MESS_POPUP_EX.
                case MessageType.MPC_MESSAGE_SHOW_POPUP:
                    return new Hoist.Mpc.ShowPopupResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetTrainingTimeResponse has no get label here.
                case MessageType.MPC_MESSAGE_SET_TRAINING_TIME:
                    return new Hoist.Mpc.SetTrainingTimeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // MPC_MESSAGE_SET_HC_BOOTLOADER_ACTIVE builds SetHcBootloaderActiveResponse.
                case MessageType.MPC_MESSAGE_SET_HC_BOOTLOADER_ACTIVE:
                    return new Hoist.Mpc.SetHcBootloaderActiveResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.SetHoistSpecialModeResponse is separate from the SC_ special features
                // labels.
                case MessageType.MPC_MESSAGE_SET_HOIST_SPECIAL_MODE:
                    return new Hoist.Mpc.SetHoistSpecialModeResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.LiftAutoMoveResponse is the MPC_ twin of the SC_ auto move class.
                case MessageType.MPC_MESSAGE_LIFT_AUTO_MOVE:
                    return new Hoist.Mpc.LiftAutoMoveResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                // Hoist.Mpc.GetInstallationMotorStatusResponse is the last named label; any other
                // value goes to the default branch.
                case MessageType.MPC_MESSAGE_GET_INSTALLATION_MOTOR_STATUS:
                    return new Hoist.Mpc.GetInstallationMotorStatusResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };

                
                // Any MessageType value that matches no label lands here, so this switch does not
                // throw for an unrecognised type. The result still carries both addresses, the
                // stripped bytes and the full list, so a caller can log or inspect it; callers
                // that need a known type must test for UnknownResponse themselves.
                default:
                    return new UnknownResponse(destinationAddress, sourceAddress, StripMessageBytes(messageBytesList))
                    {
                        MessageBytes = messageBytesList
                    };
            }
        }
    }
}
