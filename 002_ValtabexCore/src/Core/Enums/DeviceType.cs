/*
 * Device categories an IDevice reports through its Type, with Unknown among them.
 */
namespace Valtabex.Core.Enums
{
    public enum DeviceType
    {
        MasterHoist,
        SlaveHoist,
        FloorLifter,
        Service,
        Clm,
        Scale,
        ScaleClass3,
        Wifi,
        Maintenance,
        ExtendedMaintenance,
        Trainer,
        Unknown,
        ControlUnit,
        HandControl,
        Charger,
        Motor
    }
}
