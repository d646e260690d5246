using System;

namespace Workbench.Events
{
    /// <summary>Sent by the Wi-Fi validation rules after each check, so that the wizard re-reads the validation flags.</summary>
    public class WifiConfigrationValidationEventArgs : EventArgs
    {
    }
}
