/*
 * Holds a hoist's serial number, product number, software label and optional production date, with
 * a ToString that puts all four on one line.
 */
using System;

namespace Workbench.Model
{
    public class ConfigureHoistInfo
    {
        public ulong SerialNumber { get; set; }

        public uint ProductNumber { get; set; }

        public string SwLabel { get; set; }

        /// <summary>
        /// When this is null, the interpolated string in ToString shows an empty slot after
        /// "ProductionDate:".
        /// </summary>
        public DateTime? ProductionDate { get; set; }

        public override string ToString()
        {
            return $"ConfigureHoistInfo: SerialNumber: {SerialNumber}, ProductNumber: {ProductNumber}, SwLabel: {SwLabel}, ProductionDate: {ProductionDate}";
        }
    }
}
