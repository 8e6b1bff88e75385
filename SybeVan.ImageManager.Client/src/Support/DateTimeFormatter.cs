using System;

namespace SybeVan.ImageManager.Client.Support
{
    /// <summary>
    /// Formats the times the client shows, in the current culture.
    /// </summary>
    public static class DateTimeFormatter
    {
        /// <summary>The time of day alone, e.g. "2:05 PM".</summary>
        public static string FormatTime(DateTime dateTime)
        {
            return dateTime.ToString("t");
        }

        /// <summary>The long date with the time of day, e.g. "Friday, December 18, 2026 2:05 PM".</summary>
        public static string FormatFull(DateTime dateTime)
        {
            return dateTime.ToString("f");
        }
    }
}
