namespace Workbench.Enums
{
    /// <summary>The application profile (from the setting Profile); it decides the menus and the title.</summary>
    public enum Profile
    {
        Default,
        Scale,
        ServiceTechnician,
        ServiceAssistant
    }
}
