namespace Valtabex.Core.Model {
    using System;
    using System.Collections.Generic;
    using Enums;

    /// <summary>
    /// Base abstract class for all hoist modules.
    /// </summary>
    public abstract class Module {
        /// <summary>
        /// Module errors container.
        /// </summary>
        private readonly Dictionary<Type, ModuleError> errorsContainer;

        /// <summary>
        /// Gets enumeration of all module errors. Can be used both for read and enumeration purposes.
        /// </summary>
        public IReadOnlyList<ModuleError> Errors => new List<ModuleError>(this.errorsContainer.Values);

        /// <summary>
        /// Gets the product of which the module is linked to.
        /// </summary>
        public Product Product { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Module"/> class.
        /// </summary>
        public Module() => this.errorsContainer = new Dictionary<Type, ModuleError>();

        /// <summary>
        /// Gets the module hoist role.
        /// </summary>
        /// <returns>The module hoist role.</returns>
        public abstract HoistRole GetHoistRole();

        /// <summary>
        /// Gets the module firmware version.
        /// </summary>
        /// <returns>The module firmware version.</returns>
        public abstract SuperFirmwareVersion GetFirmwareVersion();

        /// <summary>
        /// Gets the module bootloader version.
        /// </summary>
        /// <returns>The module bootloader version.</returns>
        public abstract SuperFirmwareVersion GetBootloaderVersion();

        /// <summary>
        /// Gets the module type/role enumeration.
        /// </summary>
        /// <returns>The module type/role enumeration.</returns>
        public abstract ModuleType GetModuleType();

        /// <summary>
        /// Adds new error to the module.
        /// </summary>
        /// <param name="error">New error.</param>
        /// <returns>Self reference.</returns>
        public Module AddError(ModuleError error)
        {
            this.errorsContainer[error.GetType()] = error;
            error.Module = this;
            return this;
        }


        /// <summary>
        /// Returns true if any module errors are presents. Otherwise, false.
        /// </summary>
        /// <returns>True if any module errors are presents. Otherwise, false.</returns>
        public bool HasAnyErrors() => this.errorsContainer.Count > 0;

        /// <summary>
        /// Returns true if module error reported. Otherwise, false
        /// </summary>
        /// <typeparam name="ErrorType">Error type.</typeparam>
        /// <returns>True if module error reported. Otherwise, false.</returns>
        public bool HasError<ErrorType>() where ErrorType : ModuleError => this.errorsContainer.ContainsKey(typeof(ErrorType));

        /// <summary>
        /// Returns error specified by type.
        /// </summary>
        /// <typeparam name="ErrorType">Error type.</typeparam>
        /// <returns>Error specified by type.</returns>
        public ErrorType GetError<ErrorType>() where ErrorType : ModuleError => (ErrorType)this.errorsContainer[typeof(ErrorType)];

        /// <summary>
        /// Removes error from error list.
        /// </summary>
        /// <typeparam name="ErrorType">Error type.</typeparam>
        public void RemoveError<ErrorType>() where ErrorType : ModuleError => this.errorsContainer.Remove(typeof(ErrorType));


        public virtual PcbBoard GetModulePcbBoardType() => PcbBoard.Unknown;

        public virtual string GetModulePcbaSerial() => string.Empty;
    }
}
