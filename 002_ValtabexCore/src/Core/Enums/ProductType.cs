/*
 * Product models. Description attributes supply display names containing characters that
 * identifiers cannot hold.
 */
using System.ComponentModel;

namespace Valtabex.Core.Enums
{
    public enum ProductType
    {
        GH1,
        GH1F,
        GH1Q,
        GH3,
        
        [Description("GH3+")]
        GH3Plus,
        
        [Description("GH3 Twin")]
        GH3Twin,

        GHZ,
        GL5,
        GLS5,
        Unknown
    }
}
