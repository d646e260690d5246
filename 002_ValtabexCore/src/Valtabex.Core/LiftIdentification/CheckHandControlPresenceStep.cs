namespace Valtabex.Core.LiftIdentification
{
    using Enums;
    using Extensions;
    using Message.Enums;
    using Model;

    /// <summary>
    /// Sets the product type according to hand control presence and firmware versions
    /// </summary>
    /// <seealso cref="CheckModulePresenceAndFirmwareStep" />
    public class CheckHandControlPresenceStep : CheckModulePresenceAndFirmwareStep
    {
        /// <inheritdoc cref="CheckModulePresenceAndFirmwareStep"/>
        public CheckHandControlPresenceStep() : base(DestinationAddress.Basic_Hand_Control)
        {
        }

        /// <summary>
        /// Adds a module to the product based on the bootloader version.
        /// </summary>
        /// <param name="version">The bootloader version.</param>
        /// <param name="product">The product.</param>
        public override void AddBasedOnBootloaderVersion(int version, IProduct product) =>
            product.GetDevice().AddModule(version.IsHandControlV2BootloaderVersion()
                    ? new Module(ModuleType.HandControlV2)
                    : new Module(ModuleType.HandControlV1));

        /// <summary>
        /// Adds the module to the product based on the firmware version.
        /// </summary>
        /// <param name="version">The firmware version.</param>
        /// <param name="product">The product.</param>
        public override void AddBasedOnFirmwareVersion(int version, IProduct product) =>
            product.GetDevice().AddModule(version.IsHandControlV2FirmwareVersion()
                    ? new Module(ModuleType.HandControlV2)
                    : new Module(ModuleType.HandControlV1));
    }
}
