/*
 * Chooses whether Wi-Fi settings are entered by hand or found by scan.
 */
namespace Workbench.Enums
{
    public enum WiFiConfigType
    {
        Manual,
        Scan,
    }
}
