/*
 * Resolves the active profile, preferring a value passed to SetProfile and otherwise reading the
 * saved application setting, and derives a product title, a controller count and an access level
 * from it. ProfileManager wraps a profile model built from a given profile and exposes its module
 * type lists as menu items. The static override is shared by all callers, so calling SetProfile
 * changes every later lookup.
 */
using System.Collections.Generic;
using Valtabex.Core.Extensions;
using Workbench.Enums;
using Workbench.Model;
using Workbench.Properties;

namespace Workbench.Controllers
{
    public static class ProfileExtensions
    {
        /// <summary>
        /// Override set by SetProfile. While it equals the enum's default value it counts as unset
        /// and the saved setting is used, so that value can never act as an override.
        /// </summary>
        private static Profile _profile;

        public static Profile GetProfile()
        {
            if (_profile == default(Profile))
            {
                return Settings.Default.Profile;
            }
            
            return _profile;
        }

        public static void SetProfile(Profile profile)
        {
            _profile = profile;
        }

        public static string GetTitle()
        {
            return GetTitle(GetProfile());
        }

        /// <summary>
        /// Both service profiles share one title. Unlisted values get the general software title,
        /// the same as Default.
        /// </summary>
        public static string GetTitle(this Profile profile)
        {

            switch (profile)
            {
                case Profile.Default:
                    return ProductTitle.ValtabexSoftware.GetCustomAttributeDescription();
                case Profile.Scale:
                    return ProductTitle.ValtabexScaleInformationConsole.GetCustomAttributeDescription();
                case Profile.ServiceTechnician:
                    return ProductTitle.ValtabexServiceAndInformationConsole.GetCustomAttributeDescription();
                case Profile.ServiceAssistant:
                    return ProductTitle.ValtabexServiceAndInformationConsole.GetCustomAttributeDescription();

                default:
                    return ProductTitle.ValtabexSoftware.GetCustomAttributeDescription();
            }
        }

        /// <summary>
        /// Only ScaleManager maps to a distinct profile. Every other product name yields Default.
        /// </summary>
        public static Profile GetProfile(this ProductName productName)
        {
            return productName switch
            {
                ProductName.ScaleManager => Profile.Scale,
                ProductName.SIC => Profile.Default,
                ProductName.Software => Profile.Default,

                _ => Profile.Default
            };
        }

        public static int GetControllerCount()
        {
            switch (GetProfile())
            {
                case Profile.ServiceTechnician:
                    return 6;
                case Profile.ServiceAssistant:
                    return 3;
                default:
                    return 1;
            }
        }

        internal static AccessLevel GetAccessLevel()
        {
            var profile = GetProfile();

            // Service profiles get Basic access. Every other profile, including unlisted values,
            // gets Superuser.
            if (profile == Profile.ServiceAssistant || profile == Profile.ServiceTechnician)
            {
                return AccessLevel.Basic;
            }

            return AccessLevel.Superuser;
        }
    }

    public class ProfileManager
    {
        #region Constructor

        public ProfileManager(Profile profileSetting)
        {
            CurrentProfile = new ProfileModel(profileSetting);
            // The title is read from the shared override or saved setting, not from
            // profileSetting, so it can name a different profile than CurrentProfile.
            CurrentTitle = ProfileExtensions.GetTitle();
        }
        #endregion Constructor

        #region Properties 

        public ProfileModel CurrentProfile { get; }
        public string CurrentTitle { get; }

        #endregion Properties

        #region Methods

        public List<System.Type> GetMenuItems()
        {
            return CurrentProfile.Modules;
        }

        public List<System.Type> GetOptionMenuItems()
        {
            return CurrentProfile.OptionModules;
        }

        #endregion Methods
    }
}
