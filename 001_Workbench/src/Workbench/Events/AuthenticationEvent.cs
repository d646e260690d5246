/*
 * Declares the authentication failure handler signature, which carries DialogEventArgs.
 */
namespace Workbench.Events
{
    public delegate void AuthentificationFailureEventHandler(object sender, DialogEventArgs e);
}
