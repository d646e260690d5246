namespace Valtabex.Core.Enums
{
    /// <summary>LiftType4 parameter of the Motorsafety: a 5-digit decimal code of the features (see LiftType4Extensions).</summary>
    public enum LiftType4
    {
    }
}
