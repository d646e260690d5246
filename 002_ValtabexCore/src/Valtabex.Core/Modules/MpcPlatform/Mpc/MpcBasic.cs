/*
 * Marks the basic Mpc variant by reporting PcbBoard.MpcBasic as its board type.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public abstract class MpcBasic : Core.Modules.MpcPlatform.Mpc.Mpc
    {
        public override PcbBoard GetModulePcbBoardType() {
            return PcbBoard.MpcBasic;
        }
    }
}
