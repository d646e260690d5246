/*
 * Program write results run from 1 for success to 5 for not allowed, so the default value 0
 * matches no member.
 */
namespace Valtabex.Message.Enums
{
    public enum WriteProgramResult
    {
        WriteProgramResultSuccess = 1,
        WriteProgramResultCrcCheckFailed,
        WriteProgramResultInvalidAddress,
        WriteProgramResultTimeout,
        WriteProgramResultNotAllowed
    }
}
