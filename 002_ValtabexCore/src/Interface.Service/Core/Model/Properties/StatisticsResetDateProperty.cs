namespace Valtabex.Core.Model.Properties
{
    using System;
    using Valtabex.Core.Enums;

    public class StatisticsResetDateProperty : IReadProperty, IWriteProperty
    {
        public StatisticsResetDateProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
            this.StatisticsResetDate = default(DateTime);
        }

        public StatisticsResetDateProperty(DateTime resetDate)
        {
            this.StatisticsResetDate = resetDate;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <summary>
        /// Setting the date directly leaves both flags unchanged.
        /// </summary>
        public DateTime StatisticsResetDate { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.StatisticsResetDate;
            }
        }

        public string Value
        {
            get
            {
                // Prints the date as year-month-day, so a date that was never set shows as
                // 0001-01-01.
                return this.StatisticsResetDate.ToString("yyyy-MM-dd");
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        public void Read(DateTime resetDate)
        {
            this.StatisticsResetDate = resetDate;
            this.IsRead = true;
        }

        /// <summary>
        /// Only sets IsWritten; the date stays as it is, so StatisticsResetDate has to be assigned
        /// separately if the date should change.
        /// </summary>
        public void Write()
        {
            this.IsWritten = true;
        }

        public override string ToString()
        {
            return $"Statistics reset date. {this?.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
