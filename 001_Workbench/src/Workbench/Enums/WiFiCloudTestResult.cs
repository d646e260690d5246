/*
 * Three Wi-Fi cloud test outcomes; the default zero value is UnknownResult.
 */
namespace Workbench.Enums
{
    public enum WiFiCloudTestResult
    {
        UnknownResult,
        FailedResult,
        PassedResult,
    }
}
