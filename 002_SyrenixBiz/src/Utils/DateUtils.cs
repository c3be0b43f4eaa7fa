/*
 * Formats and parses dates in the server's two layouts, always with the invariant culture. Every
 * formatter funnels into Format, and FormatYmh passes null through as null. YmhHmsToYmh trims a
 * full timestamp to its date and falls back to the input unchanged. The year bounds are built from
 * the current date.
 */
using System;
using System.Globalization;

namespace Syrenix.Biz.Utils
{
    /// <summary>
    /// Dates as the server writes them: "yyyy-MM-dd" and "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public static class DateUtils
    {
        private const string Ymh = "yyyy-MM-dd";

        private const string YmhHms = "yyyy-MM-dd HH:mm:ss";

        public static DateTime ToDay()
        {
            return DateTime.Today;
        }

        public static string ToDayCharYmh()
        {
            return FormatYmh(DateTime.Now);
        }

        public static string ToDayCharYmhHms()
        {
            return Format(DateTime.Now, YmhHms);
        }

        public static string Format(DateTime dateTime, string format)
        {
            // The invariant culture keeps digits and separators fixed whatever the machine's
            // regional settings.
            return dateTime.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null for no date.
        /// </summary>
        public static string FormatYmh(DateTime? dateTime)
        {
            return null == dateTime ? null : Format(dateTime.Value, Ymh);
        }

        public static DateTime ToDateTime(string text, string format)
        {
            // ParseExact throws when the text does not match the format exactly.
            return DateTime.ParseExact(text, format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date part of a "yyyy-MM-dd HH:mm:ss" text; other text is returned as it is.
        /// </summary>
        public static string YmhHmsToYmh(string text)
        {
            DateTime dateTime;
            // Null, a date-only text or any other layout fails this parse and is returned
            // unchanged.
            return DateTime.TryParseExact(text, YmhHms, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime)
                ? FormatYmh(dateTime)
                : text;
        }

        public static DateTime? BeginOfCurrentYear()
        {
            return new DateTime(DateTime.Today.Year, 1, 1);
        }

        public static DateTime? EndOfCurrentYear()
        {
            // The last whole second of the year, with no fractional part.
            return new DateTime(DateTime.Today.Year, 12, 31, 23, 59, 59);
        }
    }
}
