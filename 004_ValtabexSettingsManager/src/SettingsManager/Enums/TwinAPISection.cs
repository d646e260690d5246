/*
 * Sections numbered 0 to 6 in declaration order.
 */
namespace Valtabex.SettingsManager.Enums
{
    public enum TwinAPISection
    {
        Certificate,
        PIMDevice,
        ProductionTester,
        Report,
        Twin,
        MedicalScale,
        License
    }
}
