/*
 * The depth of an identification run: full or basic.
 */
namespace Valtabex.Core.Enums
{
    public enum IdentificationType
    {
        Full,
        Basic
    }
}
