/*
 * Abstract Md subclass whose only change is to report PcbBoard.MdBasic as its board type.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public abstract class MdBasic : Md
    {
        /// <inheritdoc/>
        public override PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.MdBasic;
        }
    }
}
