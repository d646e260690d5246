/*
 * Declares two access levels, Basic (value 0, the default) and Superuser.
 */
namespace Workbench.Enums
{
    public enum AccessLevel
    {
        Basic,
        Superuser
    }
}
