/*
 * Delegate signatures, using the sender-plus-arguments event pattern, for product-update and
 * property-update notifications.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.EventHandlers
{
    public delegate void ProductUpdateEventHandler(object sender, ProductUpdateEventArgs e);
    public delegate void PropertyUpdateEventHandler(object sender, PropertyUpdateEventArgs e);
}
