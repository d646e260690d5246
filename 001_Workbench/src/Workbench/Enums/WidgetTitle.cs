/*
 * Lists widget title keys covering hoist data, scale, errors, service, Wi-Fi and cloud, settings,
 * features and trainer data.
 */
namespace Workbench.Enums
{
    public enum WidgetTitle
    {
        GeneralInfo,
        LiftStatistics,
        LiftHistory,
        Statistics,
        HoistConfiguration,
        Scale,
        ScaleClass3,
        Errors,
        ServiceInfo,
        Maintenance,
        HoistTime,

        WiFiConfiguration,
        WiFiProperties,
        WiFiStatus,
        CloudConfig,
        ErrorHistoryMpc,
        CurrentErrorsMpc,
        Settings,

        HoistFeatures,

        TrainerStatistics,
        TrainerHistory

    }
}
