/*
 * Read-only snapshot of the installation motor's state, whether it is installed, and its
 * strap-check load in watts, all fixed at construction.
 */
namespace Valtabex.Core.Model {
    using Valtabex.Message.Enums;

    public class InstallationMotorStatus {

        public InstallationMotorStatus(InstallationMotorState state, bool installed, uint strapCheckLoadWatt) {

            this.State = state;
            this.Installed = installed;
            this.StrapCheckLoadWatt = strapCheckLoadWatt;
        }

        public InstallationMotorState State { get; }

        public bool Installed { get; }

        public uint StrapCheckLoadWatt { get; }
    }
}
