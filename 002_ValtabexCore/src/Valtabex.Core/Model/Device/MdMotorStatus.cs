/*
 * Snapshot of motor-driver readings: a 24 V supply flag, current, voltage, motor status, brake
 * flags and raw driver status bytes. The constructor copies each argument into a public, writable
 * field with no validation or conversion, so the register bytes stay undecoded for callers to
 * interpret.
 */
namespace Valtabex.Core.Model
{

    using Valtabex.Message.Enums;

    public class MdMotorStatus
    {
        public bool Safe24VOk;
        /// <summary>
        /// Current and voltage are stored as raw unsigned 16-bit values, with no unit or scaling
        /// applied here.
        /// </summary>
        public ushort MotorCurrent;
        public ushort MotorVoltage;
        public MotorStatus MotorStatus;
        public bool BrakeReleased;
        public bool BrakePwmEnabled;
        public byte DriverIcStat1; //8-bit SPI Error Flag Register
        public byte DriverIcStat2; //8-bit SPI Error Flag Register
        /// <summary>
        /// This is kept in a full byte, and the upper bits are not masked off here.
        /// </summary>
        public byte DriverVgsVdsStat; //3-bit Gate Driver Fault Status Registers


        public MdMotorStatus(bool safe24VOk,
                             ushort motorCurrent,
                             ushort motorVoltage,
                             MotorStatus motorStatus,
                             bool brakeReleased,
                             bool brakePwmEnabled,
                             byte driverIcStat1,
                             byte driverIcStat2,
                             byte driverVgsVdsStat)
        {
            Safe24VOk = safe24VOk;
            MotorCurrent = motorCurrent;
            MotorVoltage = motorVoltage;
            MotorStatus = motorStatus;
            BrakeReleased = brakeReleased;
            BrakePwmEnabled = brakePwmEnabled;
            DriverIcStat1 = driverIcStat1;
            DriverIcStat2 = driverIcStat2;
            DriverVgsVdsStat = driverVgsVdsStat;
        }

    }
}
