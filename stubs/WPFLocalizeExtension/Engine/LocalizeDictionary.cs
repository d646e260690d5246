// Stand-in for WPFLocalizeExtension, which the package registry does not serve.
using System;
using System.Globalization;
using System.Threading;

namespace WPFLocalizeExtension.Engine
{
    /// <summary>
    /// The application's display language. 001 reads Culture (InfoController, ServiceController, WiFiController,
    /// CLMController) to format dates and numbers; setting it makes it the UI culture of the calling thread and
    /// of threads started afterwards, so that resource look-ups follow it.
    /// </summary>
    public sealed class LocalizeDictionary
    {
        private CultureInfo _culture;

        private LocalizeDictionary()
        {
        }

        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        /// <summary>The culture last set, or the current UI culture of the calling thread while none was set.</summary>
        public CultureInfo Culture
        {
            get => _culture ?? Thread.CurrentThread.CurrentUICulture;
            set
            {
                _culture = value ?? throw new ArgumentNullException(nameof(value));
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }
    }
}
