/*
 * Display languages with implicit values 0 to 8.
 */
namespace Valtabex.Message.Enums
{
    using System.ComponentModel;

    public enum LanguageUnit
    {
        DANSK,
        DEUTSCH,
        SVENSKA,
        ITALIANO,
        ESPANOL,
        FRANCAISE,
        ENGLISH,
        BRAZPORTOGUISE,
        RUSSKIJ,
        /// <summary>
        /// Browsable(false) hides this count member, value 9, from property browsers.
        /// </summary>
        [Browsable(false)]
        NUM_LANGUAGES
    }
}
