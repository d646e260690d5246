/*
 * A toggle button that opens its attached ContextMenu directly below itself when clicked. The
 * button's checked state is bound to the menu's IsOpen, so it stays pressed only while the menu is
 * open. The menu's DataContext is kept equal to the button's, so bindings inside the menu resolve
 * against the same data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Workbench.Views.DeviceManager
{
    public class DropDownButton : ToggleButton
    {
        public static readonly DependencyProperty MenuProperty = DependencyProperty.Register("Menu", typeof(ContextMenu),
            typeof(DropDownButton), new UIPropertyMetadata(null, OnMenuChanged));

        public DropDownButton()
        {
            // IsChecked follows the menu, so when the menu closes by any means the button unchecks
            // itself.
            Binding binding = new Binding("Menu.IsOpen") { Source = this };
            SetBinding(IsCheckedProperty, binding);

            DataContextChanged += delegate (object sender, DependencyPropertyChangedEventArgs args)
            {
                if (Menu != null)
                { Menu.DataContext = DataContext; }
            };
        }

        public ContextMenu Menu
        {
            get
            {
                return (ContextMenu)GetValue(MenuProperty);
            }
            set
            {
                SetValue(MenuProperty, value);
            }
        }

        /// <summary>
        /// Copies the button's current DataContext onto a newly assigned menu; the
        /// DataContextChanged handler covers later context changes.
        /// </summary>
        private static void OnMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DropDownButton dropDownButton = (DropDownButton)d;
            ((ContextMenu)e.NewValue).DataContext = dropDownButton.DataContext;
        }

        /// <summary>
        /// base.OnClick is not called, so the button never toggles itself; its checked state comes
        /// only from the binding to Menu.IsOpen.
        /// </summary>
        protected override void OnClick()
        {
            if (Menu != null)
            {
                Menu.PlacementTarget = this;
                Menu.Placement = PlacementMode.Bottom;

                Menu.IsOpen = true;
            }
        }
    }
}
