using System;

namespace Valtabex.Message.Enums
{
    public enum MessageType : ushort
    {
        /* Switch Control Command */
        MESS_SLAVE_COMMAND = 1, // Command to the Twin Module

        /* Communication Module*/

        MESS_SLAVE_DATA = 2, // Data from the Twin Module
        MESS_STRAP_DATA = 3,
        MESS_SLAVE_SYNC = 4, // From the CP Module

        // Interface protocol
        MESS_COMMUNICATION_DATA = 5, // From DC Module

        // AUX
        MESS_AUX_DATA = 6,
        MESS_AUX_OVER_CURRENT = 7,

        /* Lift Control Commands  goes over CAN wire */
        MESS_MOVE_UP = 10, // Command to move the crane up
        MESS_MOVE_DOWN = 11, // Commang to move the crane down
        MESS_MOVE_FORWARD = 12,
        MESS_MOVE_BACKWARD = 13,
        MESS_STOP_MOVE = 14, // Command to stop the crane movement
        MESS_PAUSE_MOVE = 15, // Command to pause the crane movement
        MESS_STEP_FORWARD = 16, // Command to step to a designated point
        MESS_SET_BRAKE = 20, // Midas Utility Command for setting the brake output
        MESS_SET_RELAY = 21, // Midas Utility Command for setting the relay output
        MESS_TURNOFF = 22, // Midas Utility Commnad forturning of the module
        MESS_GET_BATTERY_VOLTAGE = 30, // Midas Utility Command for asking for the battery voltage
        MESS_GET_WEIGHT = 31, // Midas Utility Command to get the Weight scale value
        MESS_TARE = 32, // Midas Utility Command to tari the scale
        MESS_GET_VERSION = 33, // Midas Utility Commmand to get current Firmware version from the Lift board
        MESS_SET_SYSTEM_ID = 40, // Command to set the id of the system Not implemented yet
        MESS_SHOW_PARAMETERS = 41, // Midas Utility Command Show current AVR EE parameters
        MESS_SET_EE_PARAMETER = 42, // Sets a internal Parameter use on Lift 1 on motor drift correction
        MESS_GET_EE_PARAMETER = 43, // Reads a internal Parameter use on Lift 1 on motor drift correction
        MESS_SET_EE_COUNTER = 44, // Sets a internal Counter parameter
        MESS_GET_EE_COUNTER = 45, // Read a internal Counter parameter
        MESS_KEEP_ALIVE = 46, // Keep alive signal is send per each sync message. 
        MESS_WEIGHING = 47, // Show Weight Display
        MESS_STATUS = 48, // Status msg: normal, ovetload, over current. Main to UI
        MESS_POSITION = 49,
        MESS_CALIBRATE_2 = 50, // Command to calibrate the Mark-4 Lift using Weight 2
        MESS_DRIVE_TO_POSITION = 51, // Command to drive to a specific position -5
        MESS_SET_POSITION = 52, // Command to set a specific position -5
        MESS_PWM = 53, // Temporary used command to directly control the PWM output
        MESS_PWM_DIRECTION = 55, // Temporary used command to directly control the PWM direction
        MESS_SET_DEFAULT = 56, // Command to set the defaults
        MESS_CLEAR_COUNTERS = 57, // Command to clear the event counters
        MESS_GET_TOTAL_LIFT = 58, // Returns the total lift counter
        MESS_GET_HEAVY_LIFT = 59, // Returns the heavy lift counter
        MESS_GET_PARAMETER = 61, // Midas Utility Command for requesting parameters
        MESS_PDA_FUNCTION = 62,
        MESS_SYSTEM_TEST = 63, // Command for hardware internal test
        MESS_GET_ADC = 64, // Midas Utility Command for requesting an ADC value
        MESS_TM_IN = 65, // Middas Utility Command for reading Test Mode of Switch Module
        MESS_TM_SET = 66, // Middas Utility Command for setting Test Mode of Switch Module
        MESS_TM_CLEAR = 67, // Middas Utility Command for clearing Test Mode of Switch Module
        MESS_BATTERY_RESET = 69, // Command to Reset Battery Status
        MESS_GET_SWITCH = 70, // Sends out the switch input values
        MESS_GET_SERIAL = 71,
        MESS_SET_SERIAL = 72,
        MESS_GET_HOIST_SERIAL = 73,
        MESS_SET_HOIST_SERIAL = 74,

        /* Switch Protocol Commmand*/

        MESS_SET_TIME = 100, // Command used for setting of time e.g. for Clock
        MESS_GET_TIME = 101, // Command used for reading of time e.g. for Clock
        MESS_SET_SERVICE = 102, // Command used to set the service next
        MESS_GET_SERVICE = 103, // Command used to get the service
        MESS_SET_HOIST_ID = 104, // Command used to set the set hoist id
        MESS_GET_HOIST_ID = 105, // Command used to get the hoist id
        MESS_CALIBRATE_ZERO = 110, // Command to calibrate the Mark-4 Lift
        MESS_CALIBRATE_LOAD = 111, // Command to calibrate the Mark-4 Lift using extra Weight
        MESS_RAW_ADC = 112, // Midas Utility Command for requesting raw adc values
        MESS_LAST_WEEK = 113, // Midas Utility Command for sending Last seven days counter
        MESS_AVERAGE_WEEK = 114, // Midas utility Command for sending calculated weekly average
        MESS_STAT_CLEAR = 115, // Midas Utility Command to clear statistics
        MESS_POPUP = 130, // Service Tools Command for informing about problems and such
        MESS_MODULE_SETUP = 131, // Service Tools Command for setting up the modules
        MESS_SERVICE_REMIND = 132, // Service Tools Command for informing about the next service
        MESS_SERVICE_STOP = 133, // Service Tools Command for informing that hoist is shut down
        MESS_DEBUG = 134, // Debug Command for informing about else
        MESS_LOG_LIFT = 135, // Logging of a single lift
        MESS_GET_LOG = 136, // Command to get the log
        MESS_LOG_START = 137, // Log start sequence
        MESS_LOG_ITEM = 138, // Log data for a lift
        MESS_LOG_END = 139, // Log ending sequence
        MESS_PARAMETER = 140, // Command for getting and setting different parameter
        MESS_CALIBRATE_POSITION = 141, // Command for calibrating position by height
        MESS_CALIBRATE_RESULT = 142, // Respond of system calibration result message
        MESS_LOG_SEEK = 143, // Command for seeking at log
        MESS_GET_ADC_GAIN_OFFSET = 144, // Midas Utility Command: Return the ADC offset and gain parameters
        MESS_SET_ADC_GAIN_OFFSET = 145, // Midas Utility Command: Set the ADC offset and gain parameters
        MESS_SET_POWER = 150, // Command to set the power. Currently only used on the ML3 installatin
        MESS_GET_POWER = 151, // Command to get the power. Currently only used on the ML3 installatin
        MESS_TEST_BRAKE = 152, // Command to set the installation brakes
        MESS_POWER = 160, // Message for power failure. Currently only used on the ML3 installation
        MESS_SANITY = 161, // Network sanity check
        MESS_MODULE_ERROR = 162, // Module error
        MESS_POPUP_EX = 163,
        MESS_CURRENT_MODULE_ERROR = 164, // Current module error
        MESS_SET_INSTALLATION_MOTOR = 165, // Command to set the installation motor
        MESS_INSTALLATION_INFO = 166, // Command to get the installation motor info
        MESS_SOUND = 167, // Command to play sound
        MESS_EVENT = 170, // Event message
        MESS_SERVICE_EVENT = 171, // Service Event message
        MESS_IDENTIFY = 172, // Command to identify module
        MESS_IDENTIFY_RESULT = 173, // Command to return result of module identification
        MESS_READ_SERVICE_EVENT = 174, // Command to read service events
        MESS_SERVICE_LOG_INFO = 175, // Command to return resolution event
        MESS_WIFI_CONFIG_PASSWORD = 180, // Wifi configuration password
        MESS_WIFI_BAND = 181, // WIFI band
        MESS_WIFI_AREA = 182, // WIFI area
        MESS_WIFI_AP_SSID = 183, // WIFI access point SSID
        MESS_WIFI_IP = 184, // WIFI Ip address
        MESS_WIFI_SUB_NET = 185, // WIFI sub network
        MESS_WIFI_GATE_WAY = 186, // WIFI Gateway
        MESS_WIFI_DNS = 187, // WIFI DNS
        MESS_WIFI_HOST_URL = 188, // WIFI Host perticular URL
        MESS_WIFI_HOST_IP = 189, // WIFI Host Ip adress
        MESS_WIFI_HOST_PORT = 190, // WIFI Host port
        MESS_WIFI_PROTECTION = 191, // WIFI protection type
        MESS_WIFI_WEP_KEY = 192, // WEP wifi protection key
        MESS_WIFI_WPA_PSK = 193, // WPA wifi protection key
        MESS_WIFI_EAP_METHOD = 194, // EAP authentication method
        MESS_WIFI_EAP_AUTHENTICATE = 195, // EAP authenticate mode
        MESS_WIFI_CERT = 196, // Certificated file
        MESS_WIFI_CONNECTION_STATUS = 197, // Get wifi connection status
        MESS_WIFI_AP_STATUS = 198, // Get wifi AP status
        MESS_WIFI_MODULE_QUERY = 199, // Query WIFI module
        MESS_WIFI_RESPONSE = 200, // Respond for wifi message
        MESS_WIFI_EAP_USERNAME = 201, // Set EAP user name
        MESS_WIFI_EAP_PASSWORD = 202, // Set EAP password
        MESS_WIFI_CERT_PASSWORD = 203, // Set Certificate password
        MESS_WIFI_MAC_ADDRESS = 204, // Get mac address
        MESS_WIFI_CUSTOMER_ID = 205, // Set wifi unique number
        MESS_SLAVE_STATE = 206, // Twin state message
        MESS_TWIN_SLAVE_STATE = 207, // Master request twin state
        MESS_ERROR_COUNTER = 208, // Number of controller reset
        MESS_WRITE_TO_EEPROM = 209, // Request to write data int eeprom
        MESS_READ_FROM_EEPROM = 210, // Request to read data from eeprom
        MESS_INSTRUCTION_TO_SLAVE = 211, // Request to send motor command to twin
        MESS_INSTRUCTION_TO_TWIN = 212, // Motor commands from twin
        MESS_RESET_TIMEOUTS = 213, // Reset all timeouts in system
        MESS_TURN_OFF_MODULE = 214, // Turn off power supply for system
        MESS_GET_SCALE_MEASUREMENT = 215, // Get latest scale measurements
        MESS_TARE_SCALE = 216, // Tare scale
        MESS_GET_SCALE_DEBUG_MEASUREMENT = 217, // Get latest scale debug measurements
        MESS_SET_SCALE_LOCAL_GRAVITY = 218, // Set scale local gravity
        MESS_LOCK_SCALE = 219, // Lock scale / Unlock scale
        MESS_CALIBRATE_SCALE_ZERO = 220, // Calibrate scale zero
        MESS_SET_SCALE_CALIBRATION_GRAVITY = 221, // Set gravity for calibration
        MESS_SET_SCALE_POSITION = 222, // Set scale position
        MESS_SET_SCALE_CAPACITY = 223, // Set scale capacity
        MESS_UNLOCK_SCALE = 224, // Unlock scale
        MESS_CALIBRATE_SCALE_GAIN = 225, // Calibrate scale gain
        MESS_GET_SCALE_LEGAL_DATA = 226, // Get scale legal data
        MESS_SET_SCALE_ID = 227, // Set scale ID
        MESS_CLEAR_SCALE_CONFIGURATION = 228, // Clear scale configuration
        MESS_TWIN_DATA_SCALE = 229, // Data from Twin scale for legal information on leader scale
        MESS_RESTART_SCALE = 230, // Restart scale
        MESS_GET_STATE = 231, // Get current state
        MESS_TRAINER_DATA = 232, // Forward trainer data from master to twin
        MESS_TRAINER_ACTION = 233, // Start/Reset and also used for state
        MESS_SAVE_TIMED_FLAG = 234, // Save timed flag in EEPROM
        MESS_GET_TRAINER_STATE = 235, // Get trainer state
        MESS_SCALE_WEIGHT_TO_ADC = 236, // Convert weight to ADC
        MESS_SET_TRAINER_TARGET = 237, // Save trainer target
        MESS_ADJUST_TRAINER_TARGET = 238, // Notify trainer ack an adjust
        MESS_GET_TIMED_FLAG = 239, // Request for timed flag
        MESS_GET_FLASH_CRC = 240, // Get crc of flash
        MESS_WIFI_WIFI_INFO = 241,
        MESS_WIFI_IP_STATUS = 242,
        MESS_WIFI_STATUS = 243,
        MESS_EMPTY = 251, // Empty message

        SC_MESSAGE_GET_FIRMWARE_VERSION = 0x100,
        SC_MESSAGE_REBOOT = 0x101,
        SC_MESSAGE_GET_PROTOCOL_VERSION = 0x102,
        SC_MESSAGE_ENTER_BOOTLOADER = 0x103,
        SC_MESSAGE_GET_FIRMWARE_MODE = 0x104,
        SC_MESSAGE_GET_LIFT_TURBO_SETTINGS = 0x105,
        SC_MESSAGE_SET_LIFT_TURBO_SETTINGS = 0x106,
        SC_MESSAGE_GET_BATTERY_SETTINGS = 0x107,
        SC_MESSAGE_SET_BATTERY_SETTINGS = 0x108,
        SC_MESSAGE_GET_CHARGER_SETTINGS = 0x109,
        SC_MESSAGE_SET_CHARGER_SETTINGS = 0x10A,
        SC_MESSAGE_GET_LIFT_SETTINGS = 0x10B,
        SC_MESSAGE_SET_LIFT_SETTINGS = 0x10C,
        SC_MESSAGE_GET_MOTOR_CALIBRATION = 0x10D,
        SC_MESSAGE_SET_MOTOR_CALIBRATION = 0x10E,
        SC_MESSAGE_GET_HOIST_SETTINGS = 0x10F,
        SC_MESSAGE_SET_HOIST_SETTINGS = 0x110,
        SC_MESSAGE_GET_NOTIFICATION_SETTINGS = 0x111,
        SC_MESSAGE_SET_NOTIFICATION_SETTINGS = 0x112,
        SC_MESSAGE_SET_HOIST_PRODUCT_INFO = 0x113,
        SC_MESSAGE_GET_HOIST_PRODUCT_INFO = 0x114,
        SC_MESSAGE_DEFAULT_SETTINGS = 0x115,
        SC_MESSAGE_GET_BATTERY_STATUS = 0x116,
        SC_MESSAGE_CALIBRATE_BATTERY = 0x117,
        SC_MESSAGE_RESET_BATTERY_STATES = 0x118,
        SC_MESSAGE_GET_PRODUCTION_DATA_PART_1 = 0x119,
        SC_MESSAGE_GET_PRODUCTION_DATA_PART_2 = 0x11A,
        SC_MESSAGE_GET_PRODUCTION_DATA_PART_3 = 0x11B,
        SC_MESSAGE_GET_CHARGER_STATUS = 0x11C,
        SC_MESSAGE_GET_RTC = 0x11D,
        SC_MESSAGE_SET_RTC = 0x11E,
        SC_MESSAGE_GET_NOTIFICATION_STATUS = 0x11F,
        SC_MESSAGE_TRIGGER_TEST_NOTIFICATION = 0x120,
        SC_MESSAGE_GET_LIFT_STATUS = 0x121,
        SC_MESSAGE_GET_SYSTICK = 0x122,
        SC_MESSAGE_GET_BOOT_INFO = 0x123,
        SC_MESSAGE_GET_MOTOR_STATUS = 0x124,
        SC_MESSAGE_GET_TACHO_STATUS = 0x125,
        SC_MESSAGE_GET_STORED_TACHO_POSITION = 0x126,
        SC_MESSAGE_SET_STORED_TACHO_POSITION = 0x127,
        SC_MESSAGE_GET_STORED_BATTERY_STATE = 0x128,
        SC_MESSAGE_SET_STORED_BATTERY_STATE = 0x129,
        SC_MESSAGE_GET_STORED_TOTAL_LIFTS = 0x12A,
        SC_MESSAGE_SET_STORED_TOTAL_LIFTS = 0x12B,
        SC_MESSAGE_GET_STORED_HEAVY_LIFTS = 0x12C,
        SC_MESSAGE_SET_STORED_HEAVY_LIFTS = 0x12D,
        SC_MESSAGE_GET_STORED_NORMALIZED_LIFTS = 0x12E,
        SC_MESSAGE_SET_STORED_NORMALIZED_LIFTS = 0x12F,
        SC_MESSAGE_GET_STORED_OVERLOAD_LIFTS = 0x130,
        SC_MESSAGE_SET_STORED_OVERLOAD_LIFTS = 0x131,
        SC_MESSAGE_GET_STORED_SERVICE_COUNTERS = 0x132,
        SC_MESSAGE_SET_STORED_SERVICE_COUNTERS = 0x133,
        SC_MESSAGE_DEFAULT_PERSISTENT_DATA = 0x134,
        SC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER = 0x135,
        SC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER = 0x136,
        SC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER = 0x137,
        SC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER = 0x138,
        SC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME = 0x139,
        SC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME = 0x13A,
        SC_MESSAGE_GET_LOG_ERROR = 0x13B,
        SC_MESSAGE_DELETE_LOGS_ERROR = 0x13C,
        SC_MESSAGE_ADD_LOG_ERROR = 0x13D,
        SC_MESSAGE_LIFT_AUTO_MOVE = 0x13E,
        SC_MESSAGE_SET_PRODUCTION_DATA_PART_1 = 0x13F,
        SC_MESSAGE_SET_PRODUCTION_DATA_PART_2 = 0x140,
        SC_MESSAGE_SET_PRODUCTION_DATA_PART_3 = 0x141,
        SC_MESSAGE_GET_HOIST_SPECIAL_FEATURES = 0x142,
        SC_MESSAGE_SET_HOIST_SPECIAL_FEATURES = 0x143,

        MPC_MESSAGE_GET_LIFT_TURBO_SETTINGS = 0x3E8,
        MPC_MESSAGE_SET_LIFT_TURBO_SETTINGS = 0x3E9,
        MPC_MESSAGE_GET_BATTERY_SETTINGS = 0x3EA,
        MPC_MESSAGE_SET_BATTERY_SETTINGS = 0x3EB,
        MPC_MESSAGE_GET_CHARGER_SETTINGS = 0x3EC,
        MPC_MESSAGE_SET_CHARGER_SETTINGS = 0x3ED,
        MPC_MESSAGE_GET_LIFT_SETTINGS = 0x3F0,
        MPC_MESSAGE_SET_LIFT_SETTINGS = 0x3F1,
        MPC_MESSAGE_GET_MOTOR_CALIBRATION = 0x3F4,
        MPC_MESSAGE_SET_MOTOR_CALIBRATION = 0x3F5,
        MPC_MESSAGE_GET_HORIZONTAL_SETTINGS = 0x3F6,
        MPC_MESSAGE_SET_HORIZONTAL_SETTINGS = 0x3F7,
        MPC_MESSAGE_GET_HOIST_SETTINGS = 0x3F8,
        MPC_MESSAGE_SET_HOIST_SETTINGS = 0x3F9,
        MPC_MESSAGE_GET_NOTIFICATION_SETTINGS = 0x3FA,
        MPC_MESSAGE_SET_NOTIFICATION_SETTINGS = 0x3FB,
        MPC_MESSAGE_GET_SERVICE_SETTINGS = 0x3FC,
        MPC_MESSAGE_SET_SERVICE_SETTINGS = 0x3FD,
        MPC_MESSAGE_GET_CLM_SETTINGS = 0x3FE,
        MPC_MESSAGE_SET_CLM_SETTINGS = 0x3FF,
        MPC_MESSAGE_GET_WIFI_SETTINGS = 0x400,
        MPC_MESSAGE_SET_WIFI_SETTINGS = 0x401,
        MPC_MESSAGE_GET_IR_SETTINGS = 0x402,
        MPC_MESSAGE_SET_IR_SETTINGS = 0x403,
        MPC_MESSAGE_GET_TRAINER_SETTINGS = 0x404,
        MPC_MESSAGE_SET_TRAINER_SETTINGS = 0x405,
        MPC_MESSAGE_SET_HOIST_PRODUCT_INFO = 0x406,
        MPC_MESSAGE_GET_HOIST_PRODUCT_INFO = 0x407,
        MPC_MESSAGE_DEFAULT_SETTINGS = 0x408,
        MPC_MESSAGE_GET_SCALE_SETTINGS = 0x409,
        MPC_MESSAGE_SET_SCALE_SETTINGS = 0x40A,
        MPC_MESSAGE_GET_INSTALLATION_MOTOR_SETTINGS = 0x40B,
        MPC_MESSAGE_SET_INSTALLATION_MOTOR_SETTINGS = 0x40C,

        MPC_MESSAGE_GET_BATTERY_STATUS = 0x7D0,
        MPC_MESSAGE_CALIBRATE_BATTERY = 0x7D1,
        MPC_MESSAGE_RESET_BATTERY_STATES = 0x7D2,

        MPC_MESSAGE_GET_MPC_HARDWARE_INFO = 0xBB8,
        MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_1 = 0xBB9,
        MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_1 = 0xBBA,
        MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_2 = 0xBBB,
        MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_2 = 0xBBC,
        MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_3 = 0xBBD,
        MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_3 = 0xBBE,

        MPC_MESSAGE_GET_CHARGER_STATUS = 0xFA0,

        MPC_MESSAGE_GET_RTC = 0x1388,
        MPC_MESSAGE_SET_RTC = 0x1389,

        MPC_MESSAGE_GET_NOTIFICATION_STATUS = 0x1770,
        MPC_MESSAGE_TRIGGER_TEST_NOTIFICATION = 0x1771,

        MPC_MESSAGE_GET_HORIZONTAL_STATUS = 0x1B58,

        MPC_MESSAGE_GET_LIFT_STATUS = 0x1F40,
        MPC_MESSAGE_LIFT_COMMAND = 0x1F41,
        MPC_MESSAGE_GET_TWIN_LIFT_STATUS = 0x1F42,
        MPC_MESSAGE_GET_LIFT_PRODUCTION_TEST_STATUS = 0x1F43,

        MPC_MESSAGE_GET_STRAP_INPUTS = 0x2328,

        MPC_MESSAGE_GET_MD_MOTOR_STATUS = 0x2710,
        MPC_MESSAGE_GET_MD_TACHO_STATUS = 0x2711,
        MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_1 = 0x2713,
        MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_2 = 0x2714,

        MPC_MESSAGE_GET_STORED_TACHO_POSITION = 0x2AF8,
        MPC_MESSAGE_SET_STORED_TACHO_POSITION = 0x2AF9,
        MPC_MESSAGE_GET_STORED_BATTERY_STATE = 0x2AFA,
        MPC_MESSAGE_SET_STORED_BATTERY_STATE = 0x2AFB,
        MPC_MESSAGE_GET_STORED_TOTAL_LIFTS = 0x2AFC,
        MPC_MESSAGE_SET_STORED_TOTAL_LIFTS = 0x2AFD,
        MPC_MESSAGE_GET_STORED_HEAVY_LIFTS = 0x2AFE,
        MPC_MESSAGE_SET_STORED_HEAVY_LIFTS = 0x2AFF,
        MPC_MESSAGE_GET_STORED_NORMALIZED_LIFTS = 0x2B00,
        MPC_MESSAGE_SET_STORED_NORMALIZED_LIFTS = 0x2B01,
        MPC_MESSAGE_GET_STORED_OVERLOAD_LIFTS = 0x2B02,
        MPC_MESSAGE_SET_STORED_OVERLOAD_LIFTS = 0x2B03,
        MPC_MESSAGE_GET_STORED_SERVICE_COUNTERS = 0x2B04,
        MPC_MESSAGE_SET_STORED_SERVICE_COUNTERS = 0x2B05,
        MPC_MESSAGE_GET_STORED_FIRST_LIFT = 0x2B06,
        MPC_MESSAGE_SET_STORED_FIRST_LIFT = 0x2B07,  // Not in use now but allocated
        MPC_MESSAGE_GET_STORED_LIFTS_LAST_WEEK = 0x2B08,
        MPC_MESSAGE_SET_STORED_LIFTS_LAST_WEEK = 0x2B09, // Not in use now but allocated
        MPC_MESSAGE_DEFAULT_PERSISTENT_DATA = 0x2B0A,
        MPC_MESSAGE_GET_STORED_TRAINER_COUNTER = 0x2B0B,
        MPC_MESSAGE_SET_STORED_TRAINER_COUNTER = 0x2B0C,
        MPC_MESSAGE_GET_STORED_NORMALIZED_TRAINER_LIFTS = 0x2B0D,
        MPC_MESSAGE_SET_STORED_NORMALIZED_TRAINER_LIFTS = 0x2B0E,
        MPC_MESSAGE_GET_STORED_TOTAL_TRAINER_TIME = 0x2B0F,
        MPC_MESSAGE_SET_STORED_TOTAL_TRAINER_TIME = 0x2B10,
        MPC_MESSAGE_GET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS = 0x2B11,
        MPC_MESSAGE_SET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS = 0x2B12,
        MPC_MESSAGE_GET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS = 0x2B13,
        MPC_MESSAGE_SET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS = 0x2B14,
        MPC_MESSAGE_GET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS = 0x2B15,
        MPC_MESSAGE_SET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS = 0x2B16,
        MPC_MESSAGE_GET_STORED_INSTALLATION_GENERIC_FAIL_COUNTERS = 0x2B17,
        MPC_MESSAGE_SET_STORED_INSTALLATION_GENERIC_FAIL_COUNTERS = 0x2B18,
        MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER = 0x2B19,
        MPC_MESSAGE_SET_STORED_INSTALLATION_COUNTER = 0x2B1A,
        MPC_MESSAGE_GET_STORED_HORIZONTAL_COUNTER = 0x2B1B,
        MPC_MESSAGE_SET_STORED_HORIZONTAL_COUNTER = 0x2B1C,
        MPC_MESSAGE_GET_STORED_TOTAL_HORIZONTAL_TIME = 0x2B1D,
        MPC_MESSAGE_SET_STORED_TOTAL_HORIZONTAL_TIME = 0x2B1E,
        MPC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER = 0x2B1F,
        MPC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER = 0x2B20,
        MPC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER = 0x2B21,
        MPC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER = 0x2B22,
        MPC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME = 0x2B23,
        MPC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME = 0x2B24,
        MPC_MESSAGE_GET_STORED_SCALE_TARING_COUNTER = 0x2B25,
        MPC_MESSAGE_SET_STORED_SCALE_TARING_COUNTER = 0x2B26,
        MPC_MESSAGE_GET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP = 0x2B27,
        MPC_MESSAGE_SET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP = 0x2B28,

        MPC_MESSAGE_TWIN_NOTIFICATION_CHANGE = 0x2EE0,
        MPC_MESSAGE_TWIN_GO_TO_STANDBY = 0x2EE1,

        MPC_MESSAGE_GET_MPC_ROLE = 0x32C8,
        MPC_MESSAGE_GET_MPC_FIRMWARE_VERSION = 0x32C9,
        MPC_MESSAGE_UPGRADE_MD = 0x32CA,
        MPC_MESSAGE_GET_MD_FW_UPGRADE_STATUS = 0x32CB,
        MPC_MESSAGE_MARK_UPGRADE_MPC = 0x32CC,
        MPC_MESSAGE_REBOOT = 0x32CD,
        MPC_MESSAGE_UPGRADE_WIFI = 0x32CE,
        MPC_MESSAGE_GET_PROTOCOL_VERSION = 0x32CF,
        MPC_MESSAGE_GET_WIFI_FW_UPGRADE_STATUS = 0x32D0,
        MPC_MESSAGE_GET_MD_FIRMWARE_VERSION = 0x32D1,
        MPC_MESSAGE_GET_WIFI_FIRMWARE_VERSION = 0x32D2,

        MPC_MESSAGE_GET_WIFI_BAND = 0x36B0,
        MPC_MESSAGE_SET_WIFI_BAND = 0x36B1,
        MPC_MESSAGE_GET_WIFI_SSID = 0x36B4,
        MPC_MESSAGE_SET_WIFI_SSID = 0x36B5,
        MPC_MESSAGE_GET_WIFI_IP_SETTINGS = 0x36B6,
        MPC_MESSAGE_SET_WIFI_IP_SETTINGS = 0x36B7,
        MPC_MESSAGE_GET_WIFI_EAP_USERNAME = 0x36B8,
        MPC_MESSAGE_SET_WIFI_EAP_USERNAME = 0x36B9,
        MPC_MESSAGE_GET_WIFI_EAP_PASSWORD = 0x36BA,
        MPC_MESSAGE_SET_WIFI_EAP_PASSWORD = 0x36BB,
        MPC_MESSAGE_GET_WIFI_DEVICE_ID = 0x36BC,
        MPC_MESSAGE_SET_WIFI_DEVICE_ID = 0x36BD,
        MPC_MESSAGE_GET_WIFI_HOST_NAME = 0x36BE,
        MPC_MESSAGE_SET_WIFI_HOST_NAME = 0x36BF,
        MPC_MESSAGE_GET_WIFI_SECURITY_MODE = 0x36C2,
        MPC_MESSAGE_SET_WIFI_SECURITY_MODE = 0x36C3,
        MPC_MESSAGE_GET_WIFI_EAP_METHOD = 0x36C4,
        MPC_MESSAGE_SET_WIFI_EAP_METHOD = 0x36C5,
        MPC_MESSAGE_GET_WIFI_PRIVATE_KEY_PASSWORD = 0x36C8,
        MPC_MESSAGE_SET_WIFI_PRIVATE_KEY_PASSWORD = 0x36C9,
        MPC_MESSAGE_GET_WIFI_MAC_ADDRESS = 0x36CA,
        MPC_MESSAGE_SET_WIFI_INACTIVE = 0x36CB,
        MPC_MESSAGE_WIFI_PING_REQUEST = 0x36CC,
        MPC_MESSAGE_GET_WIFI_STATUS = 0x36CD,
        MPC_MESSAGE_GET_WIFI_NTP_HOST = 0x36CE,
        MPC_MESSAGE_SET_WIFI_NTP_HOST = 0x36CF,
        MPC_MESSAGE_GET_WIFI_IP_STATUS = 0x36D0,
        MPC_MESSAGE_GET_WIFI_SCAN_RESULT = 0x36D1,
        MPC_MESSAGE_GET_WIFI_CLIENT_PORTS = 0x36D2,
        MPC_MESSAGE_SET_WIFI_CLIENT_PORTS = 0x36D3,
        MPC_MESSAGE_GET_WIFI_WPA_PSK = 0x36D4,
        MPC_MESSAGE_SET_WIFI_WPA_PSK = 0x36D5,
        MPC_MESSAGE_GET_WIFI_AP_INFO = 0x36D6,

        MPC_MESSAGE_UPDATE_CERTIFICATE = 0x3A98,

        MPC_MESSAGE_GET_LOG_LIFT = 0x3E80,
        MPC_MESSAGE_DELETE_LOG_LIFT = 0x3E81,
        MPC_MESSAGE_ADD_LOG_LIFT = 0x3E82,
        MPC_MESSAGE_GET_LOG_ERROR = 0x3E83,
        MPC_MESSAGE_DELETE_LOG_ERROR = 0x3E84,
        MPC_MESSAGE_ADD_LOG_ERROR = 0x3E85,
        MPC_MESSAGE_GET_LOG_WIFI_ERROR = 0x3E86,
        MPC_MESSAGE_DELETE_LOG_WIFI_ERROR = 0x3E87,
        MPC_MESSAGE_ADD_LOG_WIFI_ERROR = 0x3E88,
        MPC_MESSAGE_GET_LOG_TRAINER = 0x3E89,
        MPC_MESSAGE_DELETE_LOG_TRAINER = 0x3E8A,
        MPC_MESSAGE_ADD_LOG_TRAINER = 0x3E8B,

        MPC_MESSAGE_SHOW_POPUP = 0x4268,

        MPC_MESSAGE_SET_TRAINING_TIME = 0x4650,

        MPC_MESSAGE_SET_HC_BOOTLOADER_ACTIVE = 0x4A38,

        MPC_MESSAGE_SET_HOIST_SPECIAL_MODE = 0x4E20,
        MPC_MESSAGE_LIFT_AUTO_MOVE = 0x4E21,

        MPC_MESSAGE_GET_INSTALLATION_MOTOR_STATUS = 0x5208,

    }
}
