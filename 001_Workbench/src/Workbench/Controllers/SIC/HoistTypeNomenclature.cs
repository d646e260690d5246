/*
 * Holds the parts of a hoist type nomenclature and compares a label's values against this
 * instance's in a fixed order: hoist type, load, motor/straps count, then lift type. Only the
 * first mismatch is reported, as typed and file strings.
 */
using System;
using System.ComponentModel;

namespace Workbench.Controllers.SIC
{
    class HoistTypeNomenclature
    {
        [Description("Load in kg.")]
        public int? SWLParam { get; set; }

        [Description("Number of straps, lifting motors and additional motor functions")]
        public int? MotorStrapsParam { get; set; }

        [Description("Valtabex Hoist Type and product line")]
        public string HoistTypeParam { get; set; } = "";

        [Description("Lift type functions: scale, clm, service, ui and trainer")]
        public string LiftTypeParam { get; set; } = "";

        /// <summary>
        /// Only this instance's value is consulted by FirstDifference; the label's own value is
        /// ignored.
        /// </summary>
        [Description("The .PAR file might have a different MotorStrapsParam parameter than on the label. If this param is different than -1 we will allow this")]
        public int AlternativeThirdMotorStrapsParam { get; set; } = -1;

        /// <summary>The first value typed from the hoist's label that differs from this nomenclature (the parameter file's),
        /// with the value of this one; null when the label matches.</summary>
        public (string Typed, string File)? FirstDifference(HoistTypeNomenclature label)
        {
            // Hoist type ignores case; lift type below is compared case-sensitively.
            if (!string.Equals(label.HoistTypeParam, HoistTypeParam, StringComparison.OrdinalIgnoreCase)) return (label.HoistTypeParam, HoistTypeParam);
            // Two nulls count as equal; a null side prints as an empty string.
            if (label.SWLParam != SWLParam) return ($"{label.SWLParam}", $"{SWLParam}");
            // With file 3 and alternative 4, a label of 4 passes, while 5 returns ("5", "3").
            if (label.MotorStrapsParam != MotorStrapsParam && (AlternativeThirdMotorStrapsParam == -1 || label.MotorStrapsParam != AlternativeThirdMotorStrapsParam)) return ($"{label.MotorStrapsParam}", $"{MotorStrapsParam}");
            return label.LiftTypeParam != LiftTypeParam ? (label.LiftTypeParam, LiftTypeParam) : ((string, string)?)null;
        }
    }
}
