/*
 * Carries one motor reading: current, brake release and brake PWM flags, and three driver status
 * bytes. The constructor sets all of them, yet they remain public writable fields.
 */
namespace Valtabex.Core.Model
{
    public class ScMotorStatus
    {
        public ScMotorStatus(ushort motorCurrent, bool brakeReleased, bool brakePwmEnabled, byte driverIcStat1, byte driverIcStat2, byte driverVgsVdsStat)
        {
            MotorCurrent = motorCurrent;
            BrakeReleased = brakeReleased;
            BrakePwmEnabled = brakePwmEnabled;
            DriverIcStat1 = driverIcStat1;
            DriverIcStat2 = driverIcStat2;
            DriverVgsVdsStat = driverVgsVdsStat;
        }
        public ushort MotorCurrent;
        public bool BrakeReleased ;
        public bool BrakePwmEnabled ;
        /// <summary>
        /// These bytes are stored as raw values and are not parsed here.
        /// </summary>
        public byte DriverIcStat1 ;
        public byte DriverIcStat2 ;
        public byte DriverVgsVdsStat ;
    }
}
