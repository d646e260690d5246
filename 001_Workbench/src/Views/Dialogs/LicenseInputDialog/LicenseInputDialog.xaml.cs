/*
 * Backs the licence dialog, whose bindings go to the LicenseInputController. Typed input in the
 * four licence fields is limited to digits, and a full field moves the focus to the next one. A
 * whole licence pasted into the first field is split into four three-digit parts written to the
 * controller's LicenseInformation, so the bindings, not this code, fill the text boxes.
 */
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Workbench.Controllers;

namespace Workbench.Views.Dialogs.LicenseInputDialog
{
    /// <summary>
    /// The SIC licence dialog: the name and the licence's four three-digit fields (view model: LicenseInputController).
    /// </summary>
    public partial class LicenseInputDialog : CustomDialog
    {
        /// <summary>
        /// Kept in on-screen order: the focus moves from a full field to the entry after it, and
        /// the fourth has none.
        /// </summary>
        private readonly TextBox[] _licenseFields;

        public LicenseInputDialog(LicenseInputController controller)
        {
            InitializeComponent();
            Controller = controller ?? throw new ArgumentNullException(nameof(controller));
            DataContext = controller;
            _licenseFields = new[] { FirstField, SecondField, ThirdField, FourthField };
            DataObject.AddPastingHandler(FirstField, FirstField_Pasting);
            Loaded += (sender, e) => UsernameBox.Focus();
        }

        public LicenseInputController Controller { get; }

        /// <summary>Only digits go into the licence fields.</summary>
        private void LicenseField_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // e.Text may hold several characters; one non-digit rejects all of them.
            e.Handled = !e.Text.All(char.IsDigit);
        }

        /// <summary>A full field moves the focus to the next one.</summary>
        private void LicenseField_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Acts only on the field that has keyboard focus, so fields filled through bindings,
            // such as by a paste, do not move the focus.
            if (!(sender is TextBox field) || field.Text.Length < field.MaxLength || !field.IsKeyboardFocusWithin)
            {
                return;
            }

            int index = Array.IndexOf(_licenseFields, field);
            if (index >= 0 && index < _licenseFields.Length - 1)
            {
                _licenseFields[index + 1].Focus();
                _licenseFields[index + 1].SelectAll();
            }
        }

        /// <summary>A whole licence ("123-456-789-012") pasted into the first field fills all four.</summary>
        private void FirstField_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (!(e.SourceDataObject.GetData(DataFormats.UnicodeText) is string text))
            {
                return;
            }

            // "123-456-789-012" gives "123456789012", twelve digits; any other count leaves the
            // paste to the text box as usual.
            string digits = new string(text.Where(char.IsDigit).ToArray());
            if (digits.Length != 12)
            {
                return;
            }

            // Stops the text box from also inserting the pasted text into the first field.
            e.CancelCommand();
            Controller.LicenseInformation.FirstLicenseField = digits.Substring(0, 3);
            Controller.LicenseInformation.SecondLicenseField = digits.Substring(3, 3);
            Controller.LicenseInformation.ThirdLicenseField = digits.Substring(6, 3);
            Controller.LicenseInformation.FourthLicenseField = digits.Substring(9, 3);
            FourthField.Focus();
        }
    }
}
