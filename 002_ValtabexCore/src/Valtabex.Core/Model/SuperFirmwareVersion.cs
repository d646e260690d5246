/*
 * Holds a firmware version in one of two forms, a structured MPC version or a plain integer
 * third-gen version, and decides whether a repository version should replace the one on a module.
 * The public IsNewerFirmwareAvailable picks the form both arguments share, preferring MPC, and
 * hands MPC comparison to a private overload. Equals and ToString(bool) make the same choice of
 * form. Int32.MaxValue in the third-gen field marks an unknown version, which ToString(bool)
 * renders as N/A.
 */
using Valtabex.Message.Hoist.HelperClasses;
using Newtonsoft.Json;
using System;

namespace Valtabex.Core.Model
{
    public class SuperFirmwareVersion
    {
        #region Fields

        public FirmwareVersion MpcFirmwareVersion;
        /// <summary>
        /// Null for MPC-only versions; Int32.MaxValue is the unknown marker set by the
        /// parameterless constructor.
        /// </summary>
        public int? ThirdGenFirmwareVersion;
        #endregion Fields

        #region Constructors

        public SuperFirmwareVersion(FirmwareVersion mpcFirmwareVersion)
        {
            MpcFirmwareVersion = mpcFirmwareVersion;
            ThirdGenFirmwareVersion = null;
        }

        public SuperFirmwareVersion(int thirdGenFirmwareVersion)
        {
            MpcFirmwareVersion = null;
            ThirdGenFirmwareVersion = thirdGenFirmwareVersion;
        }

        public SuperFirmwareVersion()
        {
            MpcFirmwareVersion = null;
            // As a module version this marker is never below a repo value, so no update is
            // reported, and ToString(bool) prints it as N/A.
            ThirdGenFirmwareVersion = Int32.MaxValue;
        }

        /// <summary>
        /// Used by Json.NET: chains to the MPC constructor, then overwrites the third-gen value so
        /// both fields come back as they were serialized.
        /// </summary>
        [JsonConstructor]
        public SuperFirmwareVersion(FirmwareVersion mpcFirmwareVersion, int? thirdGenFirmwareVersion) : this(mpcFirmwareVersion)
        {
            ThirdGenFirmwareVersion = thirdGenFirmwareVersion;
        }
        #endregion Constructors
        #region StaticMethods

        public static bool IsNewerFirmwareAvailable(SuperFirmwareVersion versionOnModule, SuperFirmwareVersion versionInRepo)
        {
            // Both sides must carry the same form; if neither pair is complete, for example one
            // MPC and one third-gen-only version, an ArgumentNullException is thrown.
            if (versionOnModule.MpcFirmwareVersion != null && versionInRepo.MpcFirmwareVersion != null)
            {
                return IsNewerFirmwareAvailable(versionOnModule.MpcFirmwareVersion, versionInRepo.MpcFirmwareVersion);
            }
            else if (versionOnModule.ThirdGenFirmwareVersion != null && versionInRepo.ThirdGenFirmwareVersion != null)
            {
                return versionOnModule.ThirdGenFirmwareVersion < versionInRepo.ThirdGenFirmwareVersion;
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        private static bool IsNewerFirmwareAvailable(FirmwareVersion versionOnModule, FirmwareVersion versionInRepo)
        {
            // Packs Major, Minor and Bugfix into one number, so 2.3.4 gives 2,003,004,000; the
            // ordering holds while Minor and Bugfix stay below 1000. Build and Type are compared
            // separately below.
            long versionInModuleVal = versionOnModule.Major * 1000000000L + versionOnModule.Minor * 1000000L + versionOnModule.Bugfix * 1000L;
            long versionInRepoVal   = versionInRepo.Major * 1000000000L + versionInRepo.Minor * 1000000L + versionInRepo.Bugfix * 1000L;
            bool isLowerVersion     = versionInModuleVal < versionInRepoVal;
            // A higher repo Build only counts when the packed numbers and the Type are equal.
            bool isSamePlusBuild    = (versionOnModule.Build < versionInRepo.Build) && (versionInModuleVal == versionInRepoVal) && (versionOnModule.Type == versionInRepo.Type);
            // Any Type mismatch reports a newer version whatever the numbers are.
            bool isDifferentType    = (versionOnModule.Type != versionInRepo.Type);

            return isLowerVersion || isSamePlusBuild || isDifferentType;
        }
        #endregion StaticMethods

        /// <summary>
        /// Compares only the form present on both objects; two objects that share no form are
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SuperFirmwareVersion superObj)
            {
                if  ((this.MpcFirmwareVersion != null) && 
                     (superObj.MpcFirmwareVersion != null))
                {
                    return this.MpcFirmwareVersion.Equals(superObj.MpcFirmwareVersion);
                }
                else
                if ((this.ThirdGenFirmwareVersion != null) &&
                     (superObj.ThirdGenFirmwareVersion != null))
                {
                    return this.ThirdGenFirmwareVersion == superObj.ThirdGenFirmwareVersion;
                }
                else
                {
                    return false;
                }
            }
        
            return false;
        }
        public override string ToString()
        {
            string mpcFw = (this.MpcFirmwareVersion == null) ? "":this.MpcFirmwareVersion.ToString();
            string thirdGenFw = (this.ThirdGenFirmwareVersion == null) ? "" : this.ThirdGenFirmwareVersion.ToString();
            return mpcFw + thirdGenFw;
        }
        public string ToString(bool shortVersion)
        {
            // Null or zero selects the MPC format, for example 1.2.3 when short or 1.2.3-2.45 when
            // long, where 2 is the Type as an integer and 45 the Build.
            if (this.ThirdGenFirmwareVersion == null || this.ThirdGenFirmwareVersion == 0)
            {
                if (shortVersion)
                {
                    return $"{MpcFirmwareVersion.Major}.{MpcFirmwareVersion.Minor}.{MpcFirmwareVersion.Bugfix}";
                }
                else
                {
                    return $"{this.MpcFirmwareVersion.Major}.{MpcFirmwareVersion.Minor}.{MpcFirmwareVersion.Bugfix}-{(int)MpcFirmwareVersion.Type}.{MpcFirmwareVersion.Build}";
                }
            }
            else
            {
                if (this.ThirdGenFirmwareVersion == Int32.MaxValue)
                {
                    return "N/A";
                }
                return this.ThirdGenFirmwareVersion.ToString();
            }
        }
    }
}
