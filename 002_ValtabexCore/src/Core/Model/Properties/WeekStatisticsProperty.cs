/*
 * Holds two weekly lift figures together with read and written flags. Read stores the figures and
 * sets IsRead. Write and RequestToClear both zero the figures: Write marks the property written,
 * and RequestToClear clears IsWritten so the clear is still pending.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class WeekStatisticsProperty : IReadProperty, IWriteProperty
    {
        /// <summary>
        /// With clear false the property starts unread and written; with clear true the flags are
        /// swapped, so it starts read and not yet written.
        /// </summary>
        public WeekStatisticsProperty(bool clear = false)
        {
            this.IsRead = clear;
            this.IsWritten = !clear;
            this.TotalLiftsLastWeek = 0;
            this.AverageLiftsPerWeek = 0;
        }

        public int TotalLiftsLastWeek { get; protected set; }

        public int AverageLiftsPerWeek { get; protected set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.WeekStatistics;
            }
        }

        public string Value
        {
            get
            {
                return $"Last week total: {this.TotalLiftsLastWeek}; Week average: {this.AverageLiftsPerWeek}";
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        public void Read(int totalLiftsLastWeek, int averageLiftsPerWeek)
        {
            this.TotalLiftsLastWeek = totalLiftsLastWeek;
            this.AverageLiftsPerWeek = averageLiftsPerWeek;
            this.IsRead = true;
        }

        public void Write()
        {
            this.IsWritten = true;
            this.AverageLiftsPerWeek = 0;
            this.TotalLiftsLastWeek = 0;
        }

        /// <summary>
        /// IsRead is left unchanged here, and the figures stay zero until the next Read.
        /// </summary>
        public void RequestToClear()
        {
            this.TotalLiftsLastWeek = 0;
            this.AverageLiftsPerWeek = 0;
            this.IsWritten = false;
        }

        public override string ToString()
        {
            return $"Week statistics. {this?.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
