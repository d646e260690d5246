/*
 * Names the two connection types, ESS and IBSS, for WLAN profile data.
 */
namespace Workbench.Model.WlanProfile.Enums
{
    public enum ConnectionType
    {
        ESS, IBSS 
    }
}
