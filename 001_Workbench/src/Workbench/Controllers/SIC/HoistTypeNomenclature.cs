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

        [Description("The .PAR file might have a different MotorStrapsParam parameter than on the label. If this param is different than -1 we will allow this")]
        public int AlternativeThirdMotorStrapsParam { get; set; } = -1;

    }
}
