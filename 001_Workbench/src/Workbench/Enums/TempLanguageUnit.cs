namespace Workbench.Enums
{
    /// <summary>
    /// The languages the program offers (those with a resource file); the names are those of
    /// Valtabex.Message.Enums.LanguageUnit, into which the choice is parsed by name.
    /// </summary>
    public enum TempLanguageUnit
    {
        ENGLISH,
        DANSK
    }
}
