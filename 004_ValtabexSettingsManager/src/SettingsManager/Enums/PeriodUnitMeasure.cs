/*
 * Units for a period; PERMANENT is 0, so a default value means permanent.
 */
namespace Valtabex.SettingsManager.Enums
{
    public enum PeriodUnitMeasure : uint
    {
        PERMANENT = 0,
        DAY = 1,
        WEEK = 2,
        MONTH = 3,
        YEAR = 4,
    }
}
