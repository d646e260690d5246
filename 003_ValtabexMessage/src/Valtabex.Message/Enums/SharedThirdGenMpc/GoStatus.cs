/*
 * Role as group owner or client, valued by char codes 71 and 67.
 */
namespace Valtabex.Message.Enums
{
    public enum GoStatus
    {
        GroupOwner   = 'G',
        Client       = 'C'
    }
}
