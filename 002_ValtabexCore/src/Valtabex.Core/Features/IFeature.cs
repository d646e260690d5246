/*
 * Base contract for features, each holding a settable Product it belongs to.
 */
using Valtabex.Core.Model;

namespace Valtabex.Core.Features
{
    public interface IFeature
    {
        Product Product { get; set; }
    }
}
