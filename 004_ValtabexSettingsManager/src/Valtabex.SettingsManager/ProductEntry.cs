/*
 * Plain record of one product's hoist data, used for settings calculation. Every property is
 * settable, and none is checked, so unset properties keep their type's default.
 */
using Valtabex.Core.Enums;
using Valtabex.SettingsManager.Enums;

namespace Valtabex.SettingsManager
{
    public class ProductEntry
    {
        public LiftType1 HoistType { get; set; }
        public int MaxLoad { get; set; }
        public int Straps { get; set; }
        public int Motors { get; set; }
        public DriveMotorType DriveMotors { get; set; }
        public ProductFeatures Features { get; set; }
        public InstallationMotor InstallationMotor { get; set; }
        public int ProductNumber { get; set; }
        public string Description { get; set; }
    }
}
