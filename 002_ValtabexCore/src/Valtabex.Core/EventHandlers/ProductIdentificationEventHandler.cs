/*
 * Event signature passing the sender and a ProductIdentificationEventArgs payload.
 */
namespace Valtabex.Core.EventHandlers
{
    public delegate void ProductIdentificationEventHandler(object sender, ProductIdentificationEventArgs e);
}
