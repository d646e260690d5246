namespace Valtabex.Message.Enums
{
    public enum SystemAction
    {
        SystemActionRestart = 0,
        SystemActionJumpToStart,
        SystemActionTransparentBootloader = 4,
        SystemActionNormalBootloader = 3
    }
}
