/*
 * Holds four optional charger flags as nullable bools, so each can be true, false or unset. The
 * constructor defaults every argument to null, so callers name only the flags they set.
 */
namespace Valtabex.Core.Model
{
    public struct ChargerSettings
    {
        public bool? SuppressChargerOffWarning;
        public bool? SuppressChargerOnWarning;
        public bool? SuppressChargerOffBuzzerWarning;
        public bool? StandbyOnChargerOn;


        public ChargerSettings(bool? suppressChargerOffWarning = null, bool? suppressChargerOnWarning = null, bool? suppressChargerOffBuzzerWarning = null, bool? standbyOnChargerOn = null)
        {
            SuppressChargerOffWarning = suppressChargerOffWarning;
            SuppressChargerOnWarning = suppressChargerOnWarning;
            SuppressChargerOffBuzzerWarning = suppressChargerOffBuzzerWarning;
            StandbyOnChargerOn = standbyOnChargerOn;
        }
    }
}
