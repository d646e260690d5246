/*
 * Firmware platforms by module and product line, numbered implicitly from zero in declaration
 * order.
 */
namespace Valtabex.Core.Enums
{
    public enum FirmwarePlatform
    {
        HoistMotorSafety,
        HoistAux,
        HoistComm,
        HoistHc,
        HoistHcV1,
        HoistHcV2,
        FloorLifterMotorSafety,
        FloorLifterAux,
        HoistMpc,
        HoistMd,
        HoistWiFi,
        HoistSc
    }
}
