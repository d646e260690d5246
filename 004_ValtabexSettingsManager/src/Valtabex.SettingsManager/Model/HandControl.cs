namespace Valtabex.SettingsManager.Model
{
    /// <summary>
    /// Hand controls by their M3 item number.
    /// </summary>
    public enum HandControl
    {
        NoHandControl = 550811
    }
}
