namespace Valtabex.Core.Model {
    /// <summary>
    /// Base class for all module flags.
    /// </summary>
    public abstract class ModuleFlag {
        /// <summary>
        /// Gets description of this module flag.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Gets the module this flag is linked to.
        /// </summary>
        public Module Module { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleFlag"/> class.
        /// </summary>
        /// <param name="description">This module flag description.</param>
        public ModuleFlag(string description) => this.Description = description;
    }
}
