/*
 * Callback signature delivering a HoistMessageEventArgs that carries the hoist's response message.
 */
namespace Valtabex.Message.CommunicationWrapper
{
    public delegate void HoistMessageEventHandler(object sender, HoistMessageEventArgs e);
}
