/*
 * Numbers product features from 0 to 12 without gaps; with no Flags attribute, each value names
 * one feature, not a combination.
 */
namespace Valtabex.Core.Enums
{
    public enum ProductFeatures
    {
        Service = 0,
        Clm = 1,
        Scale = 2,
        ScaleClassIII = 3,
        Trainer = 4,
        WiFi = 5,
        WeightLog = 6,
        Ir = 7,
        Turbo = 8,
        HorizontalMotor = 9,
        InstallationMotor = 10,
        SetHoistID = 11,
        ServicePivotTable = 12
    }
}
