/*
 * Gives auxiliary boards typed parameter access by casting AuxParameter values to the numeric ids
 * used by the base module's GetParameter and SetParameter, and treats horizontal speed as the
 * drive's maximum PWM setting.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleHandler.ThirdGen.Settings;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.AuxModule
{
    public abstract class AuxModule : ThirdGenModule
    {
        public AuxModule(DestinationAddress address) : base(address)
        {
        }

        public Setting GetAuxParameter(AuxParameter parameter)
        {
            // Each AuxParameter member's underlying number is used directly as the parameter id.
            return GetParameter((ushort)parameter);
        }

        public void SetAuxParameter(AuxParameter parameter, ushort value)
        {
            SetParameter((ushort)parameter, value);
        }

        internal ushort GetHorizontalSpeed()
        {
            // Returns the raw DriveMaxPwm value with no unit conversion, so speed is expressed in
            // that parameter's units.
            return GetAuxParameter(AuxParameter.DriveMaxPwm).Value;
        }

        internal void SetHorizontalSpeed(ushort horizontalSpeed)
        {
            SetAuxParameter(AuxParameter.DriveMaxPwm, horizontalSpeed);
        }

        public override PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.Aux;
        }
    }
}
