/*
 * Sets the window title of each product in a Description attribute, which
 * EnumExtensions.TryFromDescription can map back to its member.
 */
using System.ComponentModel;

namespace Workbench.Enums
{
    /// <summary>The window title per product (the Description).</summary>
    public enum ProductTitle
    {
        [Description("Valtabex Software")]
        ValtabexSoftware,

        [Description("Valtabex Scale Information Console")]
        ValtabexScaleInformationConsole,

        [Description("Valtabex Service and Information Console")]
        ValtabexServiceAndInformationConsole
    }
}
