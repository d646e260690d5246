/*
 * Shows a dialog where a user enters a hoist's type, safe working load, motor strap count and lift
 * type, and returns them as a HoistTypeNomenclature in which the two number fields are either
 * parsed or left null. The OK and Cancel buttons run commands supplied by the caller. A
 * text-changed handler lets a whole label line be typed or pasted into one box, then spreads its
 * last three space-separated words into the other three boxes.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;
using Workbench.Controllers.SIC;
using Workbench.Enums;


namespace Workbench.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for HoistTypeInputDialog.xaml
    /// </summary>
    public partial class HoistTypeInputDialog : CustomDialog
    {
        private DialogTitle _title;

        /// <summary>
        /// The caller owns both commands; the dialog binds them to its affirmative and negative
        /// buttons only after InitializeComponent has created those buttons.
        /// </summary>
        public HoistTypeInputDialog(ICommand okCommand, ICommand cancelCommand)
        {
            this.InitializeComponent();
            DialogTitle = DialogTitle.ConfigureHoistTypeDialogTitle;
            WasCancelled = false;
            PART_AffirmativeButton.Command = okCommand;
            PART_NegativeButton.Command = cancelCommand;
        }
        public bool WasCancelled
        {
            get;
            private set;
        }

        public DialogTitle DialogTitle
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>The values typed from the hoist's label.</summary>
        internal HoistTypeNomenclature Nomenclature => new HoistTypeNomenclature
        {
            HoistTypeParam = HoistTypeParam.Text.Trim(),
            SWLParam = int.TryParse(SWLParam.Text, out var swl) ? swl : (int?)null,
            MotorStrapsParam = int.TryParse(MotorStrapsParam.Text, out var motorStraps) ? motorStraps : (int?)null,
            LiftTypeParam = LiftTypeParam.Text.Trim()
        };

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                string newText = textBox.Text;
                // Only text longer than 9 characters is split; for example "ABC 500 2 S" gives
                // four words, so "500", "2" and "S" go to the SWL, motor straps and lift type
                // boxes, and the sender keeps "ABC".
                if (newText.Length > 9)
                {
                    List<string> items = new List<string>(newText.Split(' '));

                    if (items.Count > 3)
                    {
                        newText = "";

                        // Words before the last three are joined back with single spaces; the Trim
                        // below removes the leading space this loop builds.
                        for (int i = 0; i < items.Count - 3; i++)
                        {
                            newText = $"{ newText} { items[i]}";
                        }

                        HoistTypeParam.Text = HoistTypeParam.Text.Trim();
                        SWLParam.Text = items[items.Count - 3];
                        MotorStrapsParam.Text = items[items.Count - 2];
                        LiftTypeParam.Text = items[items.Count - 1];
                    }

                    textBox.Text = newText.Trim();
                }

                // Whatever remains is cut to its first 9 characters. Setting Text raises this
                // handler again, and that second pass leaves text of 9 characters or fewer
                // unchanged.
                if (textBox.Text.Length > 9)
                {
                    textBox.Text = textBox.Text.Substring(0, 9);
                }
            }
        }
    }
}
