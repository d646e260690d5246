// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls.Dialogs;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A Window whose template (Themes/Generic.xaml) lays a dialog layer over the content:
    /// a dimming overlay (PART_OverlayBox) and a host (PART_MetroActiveDialogContainer) that shows the newest dialog.
    /// The dialogs are shown and hidden through DialogManager / DialogCoordinator.
    /// </summary>
    public class MetroWindow : Window
    {
        private const string PartOverlayBox = "PART_OverlayBox";
        private const string PartDialogContainer = "PART_MetroActiveDialogContainer";

        private readonly List<BaseMetroDialog> _dialogs = new List<BaseMetroDialog>();
        private Panel _dialogContainer;
        private UIElement _overlayBox;
        private IInputElement _focusBeforeDialogs;

        static MetroWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MetroWindow), new FrameworkPropertyMetadata(typeof(MetroWindow)));
        }

        /// <summary>The dialog on top (the one the user sees), or null.</summary>
        internal BaseMetroDialog CurrentDialog => _dialogs.Count == 0 ? null : _dialogs[_dialogs.Count - 1];

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _dialogContainer = GetTemplateChild(PartDialogContainer) as Panel;
            _overlayBox = GetTemplateChild(PartOverlayBox) as UIElement;
            UpdateDialogLayer();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The views look these brushes up by key; add those that the application does not define.
            foreach (DictionaryEntry entry in new AccentBrushes())
            {
                if (TryFindResource(entry.Key) == null)
                {
                    Resources[entry.Key] = entry.Value;
                }
            }
        }

        /// <summary>Puts the dialog on top of the dialog layer (a dialog shown again moves to the top).</summary>
        internal void AddDialog(BaseMetroDialog dialog)
        {
            if (dialog == null)
            {
                throw new ArgumentNullException(nameof(dialog));
            }

            VerifyAccess();
            if (_dialogs.Count == 0)
            {
                _focusBeforeDialogs = Keyboard.FocusedElement;
            }

            _dialogs.Remove(dialog);
            _dialogs.Add(dialog);

            if (_dialogContainer == null)
            {
                // Shown before the window has its template (e.g. from the window's constructor): apply it now,
                // or OnApplyTemplate puts the dialog in place later.
                ApplyTemplate();
            }

            UpdateDialogLayer();
        }

        /// <summary>Takes the dialog off the dialog layer; false if this window did not show it.</summary>
        internal bool RemoveDialog(BaseMetroDialog dialog)
        {
            VerifyAccess();
            if (dialog == null || !_dialogs.Remove(dialog))
            {
                return false;
            }

            UpdateDialogLayer();
            dialog.OnHidden();

            if (_dialogs.Count == 0 && _focusBeforeDialogs != null)
            {
                _focusBeforeDialogs.Focus();
                _focusBeforeDialogs = null;
            }

            return true;
        }

        private void UpdateDialogLayer()
        {
            if (_dialogContainer == null)
            {
                return;
            }

            BaseMetroDialog top = CurrentDialog;
            if (_dialogContainer.Children.Count == 1 && _dialogContainer.Children[0] == top)
            {
                return;
            }

            _dialogContainer.Children.Clear();
            if (top != null)
            {
                _dialogContainer.Children.Add(top);
            }

            Visibility visibility = top != null ? Visibility.Visible : Visibility.Collapsed;
            _dialogContainer.Visibility = visibility;
            if (_overlayBox != null)
            {
                _overlayBox.Visibility = visibility;
            }
        }
    }
}
