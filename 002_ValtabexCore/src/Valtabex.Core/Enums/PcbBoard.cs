/*
 * Classifies circuit boards by a code running without gaps from 0 to 14. Each board also gets a
 * display label through DescriptionAttribute, which spells names out in full where the member name
 * is short.
 */
namespace Valtabex.Core.Enums
{
    public enum PcbBoard
    {
        /// <summary>
        /// Zero is Unknown, so a default or never-assigned PcbBoard value reads as Unknown rather
        /// than as a real board.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        Unknown = 0,
        [System.ComponentModel.Description("MPCAdvanced")]
        MpcAdvanced = 1,
        [System.ComponentModel.Description("MPCBasic")]
        MpcBasic = 2,
        [System.ComponentModel.Description("MDAdvanced")]
        MdAdvanced = 3,
        [System.ComponentModel.Description("MDBasic")]
        MdBasic = 4,
        [System.ComponentModel.Description("Motor safety PCB")]
        MotorSafety = 5,
        [System.ComponentModel.Description("AUX PCB")]
        Aux = 6,
        [System.ComponentModel.Description("Wi-Fi PCB")]
        WiFi = 7,
        [System.ComponentModel.Description("Communication PCB")]
        Communication = 8,
        [System.ComponentModel.Description("Legacy Communication PCB")]
        CommunicationLegacy = 9,
        [System.ComponentModel.Description("HandControlV2")]
        HandControlV2 = 10,
        [System.ComponentModel.Description("HandControlV1")]
        HandControlV1 = 11,
        [System.ComponentModel.Description("Charger PCB")]
        Charger = 12,
        [System.ComponentModel.Description("Load cell")]
        LoadCell = 13,
        /// <summary>
        /// The short member Sc is shown to people as "Simple Controller".
        /// </summary>
        [System.ComponentModel.Description("Simple Controller")]
        Sc = 14
    }
}
