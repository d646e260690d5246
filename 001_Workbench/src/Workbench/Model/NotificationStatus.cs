/*
 * Three notification states, with Default as value 0 and so the default.
 */
namespace Workbench.Model
{
    public enum NotificationStatus
    {
        Default,
        Error,
        Success
    }
}
