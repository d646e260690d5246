/*
 * Reasons a response is missing or unusable, each with Description text.
 */
namespace Valtabex.Message.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Implicit values 0 to 2, starting with NoResponse.
    /// </summary>
    public enum EmptyMessageError
    {
        [Description("Timeout while waiting for response message")]
        NoResponse,
        [Description("Corrupt response message contents")]
        CorruptResponse,
        [Description("Incorrect response message type")]
        IncorrectResponse
    }
}
