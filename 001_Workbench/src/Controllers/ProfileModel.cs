using System;
using System.Collections.Generic;
using Workbench.Enums;

namespace Workbench.Controllers
{
    /// <summary>
    /// The screens of a profile: the controllers of the hamburger menu (Modules, in menu order) and of the options menu
    /// (OptionModules, shown in a flyout). WBMainWindowController.LoadMenu creates one instance of each.
    /// </summary>
    /// <remarks>
    /// The menu order is fixed (Workbench.Enums.Menu, the indexes the controllers pass to SetMenuVisibility):
    /// Info 0, Service 1, Wi-Fi 2, hoist updates 3.
    /// </remarks>
    public class ProfileModel
    {
        public ProfileModel(Profile profile)
        {
            Profile = profile;

            // The screens of the menu, per profile, in menu order.
            switch (profile)
            {
                case Profile.ServiceTechnician:
                    Modules = new List<Type> { typeof(SIC.InfoController), typeof(SIC.ServiceController), typeof(SIC.WiFiController), typeof(HoistUpdatesController) };
                    break;

                case Profile.ServiceAssistant:
                    Modules = new List<Type> { typeof(SIC.InfoController), typeof(SIC.ServiceController), typeof(SIC.WiFiController) };
                    break;

                case Profile.Scale:
                    Modules = new List<Type>();
                    break;

                default:
                    // The developer tools (Superuser access).
                    Modules = new List<Type>
                    {
                        typeof(HoistADCDataLogger),
                        typeof(TestController),
                        typeof(Developer.ScriptController),
                        typeof(Developer.CommandController),
                        typeof(DeviceManagerController),
                        typeof(PTA.PtaController),
                        typeof(PTA.UploadFirmwareController),
                        typeof(PTA.UpgradeHoistController),
                    };
                    break;
            }

            // The options menu: the Settings flyout, for every profile.
            OptionModules = new List<Type>
            {
                typeof(SettingsController),
            };
        }

        public Profile Profile { get; }

        /// <summary>The controllers of the hamburger menu, in menu order.</summary>
        public List<Type> Modules { get; }

        /// <summary>The controllers of the options menu (flyouts).</summary>
        public List<Type> OptionModules { get; }
    }
}
