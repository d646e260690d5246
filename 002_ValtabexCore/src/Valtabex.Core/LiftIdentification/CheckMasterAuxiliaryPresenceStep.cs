namespace Valtabex.Core.LiftIdentification
{
    using Model;
    using Enums;
    using Message.Enums;
    using Extensions;

    /// <summary>
    /// Sets the product type according to auxiliary module presence and firmware versions
    /// </summary>
    public class CheckMasterAuxiliaryPresenceStep : CheckModulePresenceAndFirmwareStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckMasterAuxiliaryPresenceStep"/> class.
        /// </summary>
        public CheckMasterAuxiliaryPresenceStep() : base(DestinationAddress.Master_AUX)
        {
        }

        /// <summary>
        /// Adds a module to the product based on the bootloader version.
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
            product.GetDevice()?.AddModule(version.IsFloorLifterAuxiliaryVersion()
                ? new Module(ModuleType.FloorLifterAuxModule)
                : new Module(ModuleType.LeaderAuxModule));
    }
}
