namespace Valtabex.Core.Model
{

    using System;
    using Valtabex.Core.Extensions;
    using Valtabex.Message.Enums;

    /// <summary>
    /// Error Log entry from a device.
    /// </summary>
    public class ErrorLogEntry
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorLogEntry"/> class.
        /// </summary>
        /// <param name="logId">Id</param>
        /// <param name="logDateTime">Last time error was logged</param>
        /// <param name="notification">Notification type</param>
        /// <param name="source">Notification source</param>
        /// <param name="present">Is the error still present</param>
        public ErrorLogEntry(uint logId,
                             DateTime logDateTime,
                             MpcScNotificationPublic notification,
                             MpcScNotificationSource source,
                             bool present)
        {
            LogId = logId;
            LogDateTime = logDateTime;
            Notification = notification;
            Source = source;
            Present = present;
        }

        /// <summary>
        /// Gets the id of the log entry
        /// </summary>
        public uint LogId { get; }

        /// <summary>
        /// Gets the last time error was logged
        /// </summary>
        public DateTime LogDateTime { get; }

        /// <summary>
        /// Gets notification type
        /// </summary>
        public MpcScNotificationPublic Notification { get; }

        /// <summary>
        /// Gets notification source
        /// </summary>
        public MpcScNotificationSource Source { get; }

        /// <summary>
        /// Gets a value indicating whether the error i present
        /// </summary>
        public bool Present { get; }




        /// <summary>
        /// Get a string representation of the log item presenting all the information in a human-readable format as a string.
        /// </summary>
        /// <returns>A string representation of the log item.</returns>
        public override string ToString()
        {
            return $"Error log item {LogId}: " +
                   $"{LogDateTime:yyyy-MM-dd HH:mm:ss}; " +
                   $"Notification: {Notification}; " +
                   $"Source: {Source}; " +
                   $"Present: {Present}";
        }

        /// <summary>
        /// Get the log item as one line of a CSV file: date, time, log id, error code, error description, error source, present.
        /// </summary>
        /// <param name="delimiter">The field separator</param>
        /// <returns>The fields of the log item separated by <paramref name="delimiter"/>.</returns>
        public string ToString(string delimiter)
        {
            return string.Join(delimiter,
                               LogDateTime.ToLocalTime().ToString("yyyy-MM-dd"),
                               LogDateTime.ToLocalTime().ToString("HH:mm:ss"),
                               LogId,
                               (uint)Notification,
                               Notification.GetDescription(),
                               Source.GetDescription(),
                               Present);
        }
    }
}
