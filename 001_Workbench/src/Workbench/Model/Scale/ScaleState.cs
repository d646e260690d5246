/*
 * Lists the kinds of scale instance, each with Description text; Legal is value 0 and therefore
 * the default.
 */
using System.ComponentModel;

namespace Workbench.Model.Scale
{
    public enum ScaleState
    {
        [Description("Legal is the normal instance")]
        Legal,

        [Description("Similar to legal but with a resolution of 1 gram")]
        ExtendedLegal,

        [Description("Emulated is used for emulation")]
        Emulated,

        [Description("Fake is used as a fake instance")]
        Fake,
    }
}
