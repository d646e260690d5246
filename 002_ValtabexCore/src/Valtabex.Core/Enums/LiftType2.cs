namespace Valtabex.Core.Enums
{
    /// <summary>LiftType2 parameter of the Motorsafety: a numeric code, used through casts.</summary>
    public enum LiftType2
    {
    }
}
