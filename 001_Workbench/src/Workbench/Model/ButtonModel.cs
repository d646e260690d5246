/*
 * Describes one button for data binding: its text, command, tooltip, icon and enabled and active
 * flags. Each setter goes through SetProperty so the view is notified when a value changes. The
 * constructor that takes a text also looks up the matching command through GetCommand. The
 * parameterless constructor leaves Command null until a caller sets it.
 */
using System.Windows.Input;
using Workbench.Core;
using Workbench.Enums;

namespace Workbench.Model
{
    public class ButtonModel : BindableBase
    {
        public ButtonModel()
        {
        }

        /// <summary>
        /// Assigns the backing fields directly, so no change notifications fire during
        /// construction.
        /// </summary>
        public ButtonModel(ButtonText text)
        {
            _buttonText = text;
            _buttonCommand = text.GetCommand();
        }

        private ButtonText _buttonText;
        public ButtonText Text 
        {
            get
            {
                return _buttonText;
            }
            set
            {
                // Changing Text later does not refresh Command; the two are set independently.
                SetProperty(ref _buttonText, value);
            }
        }

        private ICommand _buttonCommand;
        public ICommand Command
        {
            get
            {
                return _buttonCommand;
            }
            set
            {
                SetProperty(ref _buttonCommand, value);
            }
        }

        private TooltipText _tooltip;
        public TooltipText Tooltip
        {
            get { return _tooltip; }
            set { SetProperty(ref _tooltip, value); }
        }

        private string _iconResource;
        public string IconResource
        {
            get { return _iconResource; }
            set { SetProperty(ref _iconResource, value); }
        }

        /// <summary>
        /// Starts true, so a button counts as enabled unless a caller turns it off.
        /// </summary>
        private bool _shouldBeEnabled = true;
        public bool ShouldBeEnabled
        {
            get { return _shouldBeEnabled; }
            set { SetProperty(ref _shouldBeEnabled, value); }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { SetProperty(ref _active, value); }
        }


    }
}
