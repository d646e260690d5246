/*
 * Carries a request for one dialog: its title and message, its type, callbacks for OK with or
 * without typed input, and limits for number or text input. Every property except Unit is fixed
 * when the object is built. Each constructor fills only its own subset and leaves the rest at
 * their defaults.
 */
using System;
using Workbench.Enums;

namespace Workbench.Events
{
    /// <summary>
    /// Asks the dialog coordinator for a dialog. The title and message come either as text (TitleString/MessageString)
    /// or as localized enum values (Title/Message), which are used when the text is null.
    /// </summary>
    public class DialogEventArgs : EventArgs
    {
        /// <summary>
        /// In the text form, Title stays ButtonText.NotAvailable and Message stays
        /// DialogMessage.CompletedSuccessMessage, the defaults the coordinator falls back to when a
        /// text is null. MaxCharCount stays 0.
        /// </summary>
        public DialogEventArgs(string title, string message, DialogType type = DialogType.Message, Action okCommand = null,
            Action<string> okCommandWithInput = null, int minValue = 0, int maxValue = 0, double currentValue = 0)
        {
            TitleString = title;
            MessageString = message;
            Type = type;
            OkCommand = okCommand;
            OkCommandWithInput = okCommandWithInput;
            MinValue = minValue;
            MaxValue = maxValue;
            CurrentValue = currentValue;
        }

        /// <summary>
        /// In the enum form, TitleString and MessageString stay null, which makes the localized
        /// Title and Message the ones shown.
        /// </summary>
        public DialogEventArgs(ButtonText title, DialogMessage message, DialogType type = DialogType.Message, Action okCommand = null,
            Action<string> okCommandWithInput = null, int minValue = 0, int maxValue = 0, double currentValue = 0)
        {
            Title = title;
            Message = message;
            Type = type;
            OkCommand = okCommand;
            OkCommandWithInput = okCommandWithInput;
            MinValue = minValue;
            MaxValue = maxValue;
            CurrentValue = currentValue;
        }

        /// <summary>
        /// In the text-input form, MinValue, MaxValue and CurrentValue stay 0 and OkCommand stays
        /// null, so OK can only answer through OkCommandWithInput. Its parameter order also
        /// differs: type comes after maxCharCount, and nothing has a default.
        /// </summary>
        public DialogEventArgs(string title, string message, int maxCharCount, DialogType type, Action<string> okCommandWithInput)
        {
            TitleString = title;
            MessageString = message;
            MaxCharCount = maxCharCount;
            Type = type;
            OkCommandWithInput = okCommandWithInput;
        }

        public ButtonText Title { get; }
        public string TitleString { get; }
        public DialogMessage Message { get; }
        public string MessageString { get; }
        public DialogType Type { get; }
        /// <summary>
        /// Either callback can be null, and both are null unless a caller passes them.
        /// </summary>
        public Action OkCommand { get; }
        public Action<string> OkCommandWithInput { get; }
        public int MinValue { get; }
        public int MaxValue { get; }
        public int MaxCharCount { get; }
        public double CurrentValue { get; }

        /// <summary>The unit shown beside a number input.</summary>
        public string Unit { get; set; } = string.Empty;
    }
}
