/*
 * How an identification ends: found, not found, or error.
 */
namespace Valtabex.Core.Enums
{
    public enum IdentificationOutcome
    {
        ProductFound,
        NoProductFound,
        UnexpectedError
    }
}
