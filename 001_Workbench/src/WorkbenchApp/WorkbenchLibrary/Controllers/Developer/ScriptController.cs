/*
 * Controller for a script page. Its constructor builds a ScriptManager, then an empty command
 * list, then a ScriptView that is given the controller itself, so the view is created after the
 * manager is already set. GetGlyphItem turns the header into an upper-case menu label and uses the
 * controller's own type as both the tag and the target page. The polling and update hooks have
 * empty bodies.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Workbench.Core;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Model;
using Workbench.Views;

namespace Workbench.Controllers.Developer
{
    public class ScriptController : BindableBase, IController
    {
        private ScriptManager _scriptManager;
        private UserControl _view;
        /// <summary>
        /// SetProperty from BindableBase raises a change notification, so bound views pick up a
        /// replaced manager or view.
        /// </summary>
        public ScriptManager ScriptManager { get => _scriptManager; set => SetProperty(ref _scriptManager, value); }
        public UserControl View { get => _view; set => SetProperty(ref _view, value); }

        public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }

        #region Constructor
        public ScriptController()
        {
            ScriptManager = new ScriptManager();
            PrimaryCommands = new ObservableCollection<ButtonModel>();
            View = new ScriptView(this);
        }
        #endregion

        #region IController Implementation

        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            return new HamburgerMenuGlyphItem
            {
                Label = Header.ToString().ToUpper(),
                Glyph = "\uE8F3",
                Tag = GetType().Name,
                TargetPageType = GetType()
            };
        }

        public ViewHeader Header => ViewHeader.ScriptHeader;

        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
        }

        #endregion

    }
}
