namespace Valtabex.Core.Model {
    /// <summary>
    /// Base class for all module errors.
    /// </summary>
    public abstract class ModuleError {
        /// <summary>
        /// Gets error description.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Gets the module this error is linked to.
        /// </summary>
        public Module Module { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleError"/> class.
        /// </summary>
        /// <param name="description">Module error description.</param>
        public ModuleError(string description) => this.Description = description;
    }
}
