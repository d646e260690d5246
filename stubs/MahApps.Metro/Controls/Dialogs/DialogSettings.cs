// Stand-in for MahApps.Metro, which the package registry does not serve.
namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>Settings of the dialogs that DialogManager builds. This stand-in shows and hides without animation.</summary>
    public class MetroDialogSettings
    {
        public MetroDialogSettings()
        {
            AffirmativeButtonText = "OK";
            NegativeButtonText = "Cancel";
            AnimateShow = true;
            AnimateHide = true;
        }

        public string AffirmativeButtonText { get; set; }

        public string NegativeButtonText { get; set; }

        /// <summary>Kept for the callers; the stand-in does not animate.</summary>
        public bool AnimateShow { get; set; }

        /// <summary>Kept for the callers; the stand-in does not animate.</summary>
        public bool AnimateHide { get; set; }
    }

    /// <summary>Settings of the login dialog.</summary>
    public class LoginDialogSettings : MetroDialogSettings
    {
        public LoginDialogSettings()
        {
            AffirmativeButtonText = "Login";
        }
    }

    /// <summary>What the user entered in the login dialog.</summary>
    public class LoginDialogData
    {
        public string Username { get; internal set; }

        public string Password { get; internal set; }
    }

    /// <summary>Which buttons a message dialog shows.</summary>
    public enum MessageDialogStyle
    {
        Affirmative,
        AffirmativeAndNegative,
    }

    /// <summary>Which button closed a message dialog; Canceled when it was hidden by other code.</summary>
    public enum MessageDialogResult
    {
        Canceled = -1,
        Negative = 0,
        Affirmative = 1,
    }
}
