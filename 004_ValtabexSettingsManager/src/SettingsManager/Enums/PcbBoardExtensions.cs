using Valtabex.Core.Enums;

namespace Valtabex.SettingsManager.Enums
{
    public static class PcbBoardExtensions
    {
        /// <summary>
        /// The M3 item number of the board. The boards' item numbers are not in the sources: 0 stands for "not known"
        /// and matches no M3 item.
        /// </summary>
        public static int GetItemNumber(this PcbBoard board)
        {
            return 0;
        }
    }
}
