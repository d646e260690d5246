/*
 * Holds one CLM log entry built from raw reply numbers. The packed date and time numbers are
 * merged into DateTimeFinished through extension methods, and duration seconds become a TimeSpan.
 * The int distance is stored as a double, and all properties are read-only once constructed.
 */
using System;
using Valtabex.Core.Extensions;

namespace Valtabex.Core.ClmLogHandler
{
    public class ClmLogItem
    {
        public ClmLogItem(int index, int date, int time, int durationS, int weightHg, int distanceCm)
        {
            Index = index;
            DateTimeFinished = date.UnpackNumberDate().AddTimeFromNumber(time);
            Duration = durationS.SecondsToTimespan();
            WeightHg = weightHg;
            DistanceCm = distanceCm;
        }

        public int Index { get; }
        public DateTime DateTimeFinished { get; }
        public TimeSpan Duration { get; }
        public int WeightHg { get; }
        public double DistanceCm { get; }
        
        public override string ToString()
        {
            return $"Clm log item {Index}: {DateTimeFinished:yyyy-MM-dd HH:mm:ss}; {Duration.TotalSeconds}s; {WeightHg}hg; {DistanceCm}cm";
        }
    }
}
