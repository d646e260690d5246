using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public abstract class MdAdvanced : Md
    {
        /// <inheritdoc/>
        public override MdBoardAddress MdBoardAddress => MdBoardAddress.MdAdvancedMainBoard;

        /// <inheritdoc/>
        public override PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.MdAdvanced;
        }
    }
}
