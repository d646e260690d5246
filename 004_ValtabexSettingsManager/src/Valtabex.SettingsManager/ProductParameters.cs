using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;
using ProductType = Valtabex.Message.Enums.ProductType;

namespace Valtabex.SettingsManager
{
    public class ProductParameters
    {
        public ProductEntry Product { get; set; }
        public List<ParameterEntry> Entries { get; set; }
        public List<ConstraintEntry> ConstraintEntries { get; set; } = new List<ConstraintEntry>();

        /// <summary>
        /// One entry per motorsafety parameter. The maker's default values are not in the sources, so every parameter
        /// starts at 0 for each product type; SettingsManager.GetAllParameters sets the ones CalculateParameters calculates.
        /// </summary>
        public List<ParameterEntry> GetDefaults(ProductType productType)
        {
            if (productType == ProductType.Invalid)
            {
                throw new ArgumentException("No parameters for product type " + productType);
            }

            return Enum.GetValues(typeof(MotorsafetyParameter)).Cast<MotorsafetyParameter>()
                .Select(parameter => new ParameterEntry((ushort)parameter, 0, 0)).ToList();
        }
    }

    public class ConstraintEntry
    {
        public DestinationAddress DestinationAddress { get; set; }
        public int ConstrainType { get; set; }
        public int FirmwareVersion { get; set; }
    }
}
