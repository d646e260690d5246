namespace Valtabex.Message.Enums
{
    public enum SystemAction
    {
        SystemActionRestart = 0,
        SystemActionJumpToStart,
        /// <summary>Put the module into its error state (ModuleState.Error): actions and the states they lead to share their numbers.</summary>
        Assert = 2,
        SystemActionTransparentBootloader = 4,
        SystemActionNormalBootloader = 3
    }
}
