using System;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using Valtabex.Message.Enums;
using WPFLocalizeExtension.Engine;
using Workbench.Core;
using Workbench.Events;
using Workbench.Model;
using Workbench.Properties;

namespace Workbench
{
    /// <summary>
    /// The program's start: the log (GMLog) and the handlers of unhandled exceptions, the display language from the
    /// setting Language, then the main window. From there: WBMainWindow -> WBMainWindowController (profile, licence,
    /// menu) -> CoreManager.Identify (on the window's Loaded) -> Valtabex.Core.ProductHandler.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            DispatcherUnhandledException += OnDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;

            var version = Assembly.GetExecutingAssembly().GetName().Version;
            GMLog.Info($"Workbench {version} starting (profile {Settings.Default.Profile}, language {Settings.Default.Language}).");

            ApplyCulture(Settings.Default.Language);
            DigitalTwinManager.ConfigureTwinApi();

            var window = new WBMainWindow();
            MainWindow = window;
            window.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            GMLog.Info($"Workbench stopped (exit code {e.ApplicationExitCode}).");
            base.OnExit(e);
        }

        /// <summary>The culture of a display language (the program has English and Danish texts; others fall back to English).</summary>
        public static CultureInfo GetCulture(LanguageUnit language)
        {
            switch (language)
            {
                case LanguageUnit.DANSK:
                    return CultureInfo.GetCultureInfo("da");
                case LanguageUnit.DEUTSCH:
                    return CultureInfo.GetCultureInfo("de");
                case LanguageUnit.SVENSKA:
                    return CultureInfo.GetCultureInfo("sv");
                case LanguageUnit.ITALIANO:
                    return CultureInfo.GetCultureInfo("it");
                case LanguageUnit.ESPANOL:
                    return CultureInfo.GetCultureInfo("es");
                case LanguageUnit.FRANCAISE:
                    return CultureInfo.GetCultureInfo("fr");
                case LanguageUnit.BRAZPORTOGUISE:
                    return CultureInfo.GetCultureInfo("pt-BR");
                case LanguageUnit.RUSSKIJ:
                    return CultureInfo.GetCultureInfo("ru");
                default:
                    return CultureInfo.GetCultureInfo("en");
            }
        }

        /// <summary>
        /// Makes the language the UI culture of the program (WPFLocalizeExtension's dictionary sets it for this thread and
        /// the threads started later; the resource look-ups of ToLocalString follow it) and the language of the views.
        /// </summary>
        private static void ApplyCulture(LanguageUnit language)
        {
            CultureInfo culture = GetCulture(language);

            LocalizeDictionary.Instance.Culture = culture;
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(culture.IetfLanguageTag)));

            GMLog.Info($"Display language: {culture.Name}");
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            GMLog.Error("Unhandled exception on the UI thread", e.Exception);
            Telemetry.TrackException(e.Exception);

            // The program stays open; the user sees what went wrong.
            e.Handled = true;
            try
            {
                e.Exception.Message.ShowNotificationFlyout(false, NotificationStatus.Error, Enums.ButtonText.Dismiss);
            }
            catch (Exception notificationException)
            {
                GMLog.Error("The error could not be shown", notificationException);
            }
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            GMLog.Error($"Unhandled exception (terminating: {e.IsTerminating})", exception);
            if (exception != null)
            {
                Telemetry.TrackException(exception);
            }
        }

        private static void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            GMLog.Error("Unobserved exception of a task", e.Exception);
            Telemetry.TrackException(e.Exception);
            e.SetObserved();
        }
    }
}
