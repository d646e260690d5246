namespace Valtabex.Core.LiftIdentification
{
    using Model;
    using Enums;
    using Message.Enums;
    using Extensions;

    /// <summary>
    /// Sets the product type according to motorsafety presence and firmware versions
    /// </summary>
    public class CheckMasterMasterMotorsafetyPresenceStep : CheckModulePresenceAndFirmwareStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckMasterMasterMotorsafetyPresenceStep"/> class.
        /// </summary>
        public CheckMasterMasterMotorsafetyPresenceStep() : base(DestinationAddress.Master_MS1)
        {
        }

        /// <summary>
        /// Adds a module to the product based on the bootloader version
        /// </summary>
        /// <param name="version">The bootloader version.</param>
        /// <param name="product">The product.</param>
        public override void AddBasedOnBootloaderVersion(int version, IProduct product) => this.AddBasedOnVersion(version, product);

        /// <summary>
        /// Adds a module to the product based on the firmware version.
        /// </summary>
        /// <param name="version">The firmware version.</param>
        /// <param name="product">The product.</param>
        public override void AddBasedOnFirmwareVersion(int version, IProduct product) => this.AddBasedOnVersion(version, product);

        /// <summary>
        /// Adds the a module to the product based on the product version
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="product">The product.</param>
        private void AddBasedOnVersion(int version, IProduct product) =>
            product.GetDevice()?.AddModule(version.IsFloorLifterMotorsafetyVersion()
                    ? new Module(ModuleType.FloorLifterMotorsafety)
                    : new Module(ModuleType.LeaderMotorsafety1));
    }
}
