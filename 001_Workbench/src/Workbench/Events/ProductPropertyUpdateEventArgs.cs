/*
 * Event arguments carrying a list of properties, optionally tied to the module they came from.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using System;
using System.Collections.Generic;

namespace Workbench.Events
{
    public class ProductPropertyUpdateEventArgs : EventArgs
    {
        public ProductPropertyUpdateEventArgs(List<IProperty> properties)
        {
            Properties = properties;
        }

        /// <summary>
        /// When module is null, ModuleType keeps its enum default and Module stays null, so
        /// handlers should check Module before trusting ModuleType.
        /// </summary>
        public ProductPropertyUpdateEventArgs(List<IProperty> properties, IModule module = null)
        {
            Properties = properties;

            if (module != null)
            {
                ModuleType = module.Type;
                Module = module;
            }
        }

        public List<IProperty> Properties { get; }
        public ModuleType ModuleType { get; }
        public IModule Module { get; }
    }
}
