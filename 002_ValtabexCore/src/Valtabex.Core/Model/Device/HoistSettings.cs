/*
 * Carries hoist settings as a mutable struct of nullable public fields, any of which can stay
 * null.
 */
namespace Valtabex.Core.Model
{
    using Message.Enums;

    public struct HoistSettings {

        public ushort? SwlKg;
        public bool? DualMotor;
        public ProductType? Type;
        public ushort? StandbyTimeS;
        public bool? Twin;

        /// <summary>
        /// Each argument defaults to null, so new HoistSettings(twin: true) sets Twin and leaves
        /// the other four fields null.
        /// </summary>
        public HoistSettings(ushort? swlKg = null, bool? dualMotor = null, ProductType? hoistType = null, ushort? standbyTimeS = null, bool? twin = null) {

            this.SwlKg = swlKg;
            this.DualMotor = dualMotor;
            this.Type = hoistType;
            this.StandbyTimeS = standbyTimeS;
            this.Twin = twin;
        }

    }
}
