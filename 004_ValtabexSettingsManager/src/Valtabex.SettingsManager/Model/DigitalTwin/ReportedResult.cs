/*
 * One reported test result: who reported it, its date and time kept as strings, result text and
 * value, label, id, qaInst and workcenter.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class ReportedResult
    {
        public string reportedBy { get; set; }
        public string reportDate { get; set; }
        public string reportTime { get; set; }
        public string resultText { get; set; }
        public int id { get; set; }
        public string testlabel { get; set; }
        public string result { get; set; }
        public string qaInst { get; set; }
        public string workcenter { get; set; }
    }
}
