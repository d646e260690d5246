namespace Valtabex.Core.Enums
{
    /// <summary>EE parameters of the Aux module (same indexes as the Motorsafety's, see MotorsafetyParameter).</summary>
    public enum AuxParameter : ushort
    {
        DriveMaxPwm = 0x0012
    }
}
