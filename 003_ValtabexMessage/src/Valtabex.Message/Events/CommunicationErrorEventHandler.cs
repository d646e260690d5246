/*
 * Delegate for handlers that take a sender object and CommunicationErrorEventArgs.
 */
namespace Valtabex.Message.Events
{
    public delegate void CommunicationErrorEventHandler(object sender, CommunicationErrorEventArgs e);
}
