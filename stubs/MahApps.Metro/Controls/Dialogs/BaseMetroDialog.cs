// Stand-in for MahApps.Metro, which the package registry does not serve.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// A dialog that MetroWindow shows over its content: a band across the window with the Title above the Content
    /// (template in Themes/Generic.xaml). Keyboard focus stays inside the dialog while it is shown.
    /// </summary>
    public abstract class BaseMetroDialog : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(BaseMetroDialog), new PropertyMetadata(null));

        static BaseMetroDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseMetroDialog), new FrameworkPropertyMetadata(typeof(BaseMetroDialog)));
        }

        protected BaseMetroDialog()
        {
            Loaded += (sender, e) => MoveFocusInside();
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>Called by the window after it has taken the dialog off its dialog layer.</summary>
        internal virtual void OnHidden()
        {
        }

        /// <summary>Puts the keyboard focus on the first control of the dialog, unless it is already inside.</summary>
        protected virtual void MoveFocusInside()
        {
            if (!IsKeyboardFocusWithin)
            {
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }
        }
    }

    /// <summary>A dialog whose content is given by the user (in code or as a XAML root).</summary>
    public class CustomDialog : BaseMetroDialog
    {
    }
}
