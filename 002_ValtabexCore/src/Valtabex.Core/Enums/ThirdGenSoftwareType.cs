/*
 * Values are explicit and listed out of numeric order; no member is zero, so a default value
 * matches no name.
 */
namespace Valtabex.Core.Enums
{
    public enum ThirdGenSoftwareType
    {
        MotorSafety = 5,
        Communication = 6,
        Auxiliary = 1,
        HandControl = 3,
        HandControlGH1F = 33,
        FloorLifterMotorsafety = 7,
        FloorLifterAuxiliary = 8,
        LegacyCommunication = 2
    }
}
