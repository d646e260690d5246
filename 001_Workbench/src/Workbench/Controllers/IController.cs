using System.Windows.Controls;
using MahApps.Metro.Controls;
using Workbench.Enums;

namespace Workbench.Controllers
{
    /// <summary>
    /// A screen of the hamburger menu: its view, its header and menu item, and the polling it does while it is shown.
    /// </summary>
    public interface IController
    {
        UserControl View { get; }

        ViewHeader Header { get; }

        HamburgerMenuGlyphItem GetGlyphItem();

        /// <summary>Starts what the screen polls from the hoist while it is shown.</summary>
        void StartPolling();

        /// <summary>Stops the polling (when another screen is shown or the hoist is identified again).</summary>
        void StopPolling();

        /// <summary>Refreshes the screen when it is shown.</summary>
        void Update();
    }
}
