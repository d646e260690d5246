/*
 * Numbers the motor safety parameters as 16-bit identifiers that run without gaps from 0x0000 to
 * 0x004A. Each member also carries a short display label through DescriptionAttribute. The enum
 * holds no behaviour: the numeric value is the identity, the member name is the handle used in
 * code, and the description is the text shown to people. Labels are abbreviated and often give a
 * unit in square brackets, such as [mS] or [S].
 */
using System.ComponentModel;

namespace Valtabex.Core.Enums
{
    /// <summary>
    /// Backed by ushort, so every value fits in 16 bits; casting a number outside 0x0000 to 0x004A
    /// still compiles but yields a value with no member name and no description.
    /// </summary>
    public enum MotorsafetyParameter : ushort
    {
        /// <summary>
        /// Labels are read by reflection on each field, not taken from the member name, so renaming
        /// a member keeps its label, and editing the string changes only the shown text.
        /// </summary>
        [Description("Turnoff no charge")]
        TurnoffNoCharge = 0x0000,
        [Description("Turnoff charge")]
        TurnoffCharge = 0x0001,
        /// <summary>
        /// Labels and names need not agree: this member is named for overcurrent while its label
        /// speaks of watts.
        /// </summary>
        [Description("Over limit [Watt]")]
        OvercurrentLimit = 0x0002,
        [Description("Volt low [x]")]
        VoltageX1 = 0x0003,
        [Description("Volt crit [] unl")]
        VoltageX2Unloaded = 0x0004,
        [Description("Volt crit [x-y] load")]
        VoltageX2Loaded = 0x0005,
        [Description("Volt hypcrit")]
        VoltageX3 = 0x0006,
        [Description("Volt charged")]
        VoltageX4 = 0x0007,
        [Description("Time [z]")]
        TimeZ1 = 0x0008,
        [Description("Time [w]")]
        TimeZ2 = 0x0009,
        [Description("Watt start turbo")]
        WattStartTurbo = 0x000a,
        [Description("Watt end turbo")]
        WattEndTurbo = 0x000b,
        /// <summary>
        /// The four ramp parameters from 0x000c to 0x000f are all labelled in milliseconds.
        /// </summary>
        [Description("Acc ramp up [mS]")]
        AccRampUpTime = 0x000c,
        [Description("Acc ramp down[mS]")]
        AccRampDownTime = 0x000d,
        [Description("DeAcc ramp up [mS]")]
        DeaccRampUpTime = 0x000e,
        [Description("DeAcc ramp down [mS]")]
        DeaccRampDownTime = 0x000f,
        [Description("Turbo speed [%]")]
        TurboBoost = 0x0010,
        [Description("Drive acc [pwm+]")]
        DriveAcc = 0x0011,
        [Description("Drive max pwm")]
        DriveMaxPwm = 0x0012,
        [Description("Tacho pulse const")]
        TachoConst = 0x0013,
        [Description("No charge yel del")]
        NoChargeYellowTime = 0x0014,
        [Description("Bat deattime [S]")]
        BattDeadTime = 0x0015,
        [Description("Beep time act [mS]")]
        BeepTimeActivate = 0x0016,
        [Description("Delay beep act [mS]")]
        BeepTimeDelay = 0x0017,
        [Description("Drive deacc [pwm-]")]
        DriveDeacc = 0x0018,
        [Description("Max PWM")]
        MaxPwm = 0x0019,
        [Description("PWM brake offset")]
        PwmBrakeOffset = 0x001A,
        [Description("No charge beep delay")]
        NoChargeBeepTime = 0x001B,
        [Description("No of charge beeps")]
        NoOfNoChargeBeeps = 0x001C,
        [Description("Beep dur [mS]")]
        BeepTimeNoCharge = 0x001D,
        [Description("Beep pause [mS]")]
        BeepTimePause = 0x001E,
        [Description("PID P acc")]
        PidPAcc = 0x001F,
        [Description("PID I acc")]
        PidIAcc = 0x0020,
        [Description("PID D acc")]
        PidDAcc = 0x0021,
        [Description("PID P up")]
        PidPUp = 0x0022,
        [Description("PID I up")]
        PidIUp = 0x0023,
        [Description("PID D up")]
        PidDUp = 0x0024,
        [Description("PID P down")]
        PidPDown = 0x0025,
        [Description("PID I down")]
        PidIDown = 0x0026,
        [Description("PID D down")]
        PidDDown = 0x0027,
        [Description("Log min lift time [S]")]
        MinLiftTime = 0x0028,
        [Description("Log min weight")]
        LogMinWeight = 0x0029,
        [Description("Log min Watt")]
        LogMinWatt = 0x002A,
        [Description("Active speed")]
        SpeedActive = 0x002B,
        /// <summary>
        /// Speed 1 to 3 sit at 0x002C to 0x002E, next to the active-speed entry at 0x002B.
        /// </summary>
        [Description("Speed 1")]
        Speed1 = 0x002C,
        [Description("Speed 2")]
        Speed2 = 0x002D,
        [Description("Speed 3")]
        Speed3 = 0x002E,
        [Description("Hoist type")]
        HoistType = 0x002F,
        [Description("Watt gain")]
        WattGain = 0x0030,
        [Description("Watt offset")]
        WattOffset = 0x0031,
        [Description("Master speed")]
        MasterSpeed = 0x0032,
        [Description("Heavy lift kg")]
        HeavyLiftKg = 0x0033,
        /// <summary>
        /// Lifttype 1 to 4 sit together at 0x0034 to 0x0037, while Lifttype 5 stands apart at
        /// 0x0047.
        /// </summary>
        [Description("Lifttype 1")]
        Lifttype1 = 0x0034,
        [Description("Lifttype 2")]
        Lifttype2 = 0x0035,
        [Description("Lifttype 3")]
        Lifttype3 = 0x0036,
        [Description("Lifttype 4")]
        Lifttype4 = 0x0037,
        /// <summary>
        /// A label can shorten the name sharply; Dayssincereset is shown as "Days s res".
        /// </summary>
        [Description("Days s res")]
        Dayssincereset = 0x0038,
        [Description("Service stop")]
        ServiceStop = 0x0039,
        [Description("Min watt 2m")]
        WattMin2m = 0x003A,
        [Description("2m watt diff")]
        WattDiff2m = 0x003B,
        [Description("Batt Ri")]
        Battri = 0x003C,
        [Description("Inst PWM hold")]
        InstPwmHold = 0x003D,
        [Description("Loadtest watt")]
        LoadtestWatt = 0x003E,
        [Description("Switch to OC")]
        SwToOc = 0x003F,
        [Description("Saf sw deactivated")]
        SafetySwDeactivated = 0x0040,
        [Description("Spool time")]
        SpoolTime = 0x0041,
        [Description("Pause time")]
        PauseTime = 0x0042,
        [Description("Up to switch")]
        UpToSw = 0x0043,
        [Description("Loose watt inst")]
        LooseWattLimit = 0x0044,
        [Description("Buzzer duty cycle")]
        BuzzerDutyCycle = 0x0045,
        [Description("Buzzer frequency")]
        BuzzerFrequncy = 0x0046,
        [Description("Lifttype 5")]
        Lifttype5 = 0x0047,
        /// <summary>
        /// LastPar is not the highest value: two members follow it at 0x0049 and 0x004A, so a range
        /// that stops at LastPar leaves them out.
        /// </summary>
        [Description("LastPar")]
        LastPar = 0x0048,
        [Description("Low voltage trainer")]
        LowVoltageTrainer = 0x0049,
        [Description("Turbo toggle delay ms")]
        TurboToggleDelayMs = 0x004A,
    }
}
