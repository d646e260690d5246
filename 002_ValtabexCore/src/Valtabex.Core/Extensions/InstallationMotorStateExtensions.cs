using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class InstallationMotorStateExtensions
    {
        public static string GetDescription(this InstallationMotorState state)
        {
            switch (state)
            {
                case InstallationMotorState.Idle:
                    return "Idle";
                case InstallationMotorState.InstallationMode:
                    return "Installation Mode";
                case InstallationMotorState.StrapCheck:
                    return "Strap Check";
                case InstallationMotorState.DetectInitialPosition:
                    return "Detect Initial Position";
                case InstallationMotorState.StartUninstallationFromLock:
                    return "Uninstall From Lock";
                case InstallationMotorState.UninstallVerify:
                    return "Uninstall Verify";
                case InstallationMotorState.StartUninstallationToTrolley:
                    return "Uninstall To Trolley";
                case InstallationMotorState.Install:
                    return "Install";
                case InstallationMotorState.InstallVerify:
                    return "Install Verify";
                case InstallationMotorState.Pause:
                    return "Pause";
            }
            return "Unknown";
        }
    }
}
