namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Which status GetMdAllCurrentStatusMessage asks for; its values are not known, it is only cast to and from its byte.
    /// </summary>
    public enum GetType : byte
    {
    }
}
