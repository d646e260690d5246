/*
 * Holds one read-only CLM log record: the constructor turns the numeric date, time and second
 * count into a DateTime and a TimeSpan through extension methods, and the record is formatted
 * either as a readable line or as a delimited CSV row.
 */
using Valtabex.Core.Extensions;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Clm
{
    public class ClmLogEntryThirdGen
    {
        public ClmLogEntryThirdGen(int index, uint date, uint time, int durationS, int weightHg, int distanceCm)
        {
            Index = index;
            DateTimeFinished = date.UnpackNumberDate().AddTimeFromNumber(time);
            Duration = durationS.SecondsToTimespan();
            WeightHg = weightHg;
            DistanceCm = distanceCm;
        }

        public int Index { get; }
        public System.DateTime DateTimeFinished { get; }
        public System.TimeSpan Duration { get; }
        public int WeightHg { get; }
        public double DistanceCm { get; }

        public override string ToString()
        {
            return $"Clm log item {Index}: {DateTimeFinished:yyyy-MM-dd HH:mm:ss}; {Duration.TotalSeconds}s; {WeightHg}hg; {DistanceCm}cm";
        }

        /// <summary>One line of the CLM log CSV: date; time; duration [s]; weight [kg]; height [cm].</summary>
        public string ToString(string delimiter)
        {
            // Weight is kept in hectograms and divided by 10.0 for the kilogram column, so 755 hg
            // is written as 75.5. Distance goes out unchanged in centimetres, and the duration as
            // total seconds.
            return string.Join(delimiter, $"{DateTimeFinished:yyyy-MM-dd}", $"{DateTimeFinished:HH:mm:ss}", Duration.TotalSeconds, WeightHg / 10.0, DistanceCm);
        }
    }
}
