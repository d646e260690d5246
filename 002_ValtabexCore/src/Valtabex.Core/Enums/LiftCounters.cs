namespace Valtabex.Core.Enums
{
    /// <summary>The three lift counters of a counter array, in the order the hoist sends them.</summary>
    public enum LiftCounters
    {
        LifetimeCounter,
        ServiceCounter,
        CLMCounter
    }
}
