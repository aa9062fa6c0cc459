using System;
using System.Globalization;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Provides helper methods for formatting dates using RFC3339 format.  Dates are preserved in their original timezone.
    /// </summary>
    public class Rfc3339DateUtility
    {
        /// <summary>
        /// Converts a UTC date to an RFC3339 compliant date.  The current timezone information is used for printing.
        /// Outlook (and gdata) dates are stored in UTC, with a timezone offset.
        /// </summary>
        /// <param name="utc"></param>
        /// <param name="zone"></param>
        /// <returns></returns>
        public static string FormatUtcDateTime(DateTime utc, TimeSpan zone)
        {
            // The wall-clock time is computed by adding the offset to the UTC value.
            DateTime local = utc + zone;
            // The escaped braces remain as placeholders for a second String.Format, e.g. a UTC
            // time of 12:00 with +05:30 gives "...T17:30:00+05:30".
            string format = "yyyy'-'MM'-'dd'T'HH':'mm':'ss{0}{1:00}':'{2:00}";
            string data = local.ToString(format, CultureInfo.InvariantCulture);
            char sign = '+';
            // A zero offset is written with a plus sign, as +00:00.
            if (zone.Ticks < 0)
                sign = '-';
            int hours = System.Math.Abs(zone.Hours);
            int minutes = System.Math.Abs(zone.Minutes);
            return string.Format(CultureInfo.InvariantCulture, data, sign, hours, minutes);
        }

        /// <summary>
        /// Formats a UTC DateTime instance as a string using the "u" format.
        /// </summary>
        /// <param name="utc"></param>
        /// <returns></returns>
        public static string FormatUtcDateTime(DateTime utc)
        {
            const string format = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'";
            return utc.ToString(format, CultureInfo.InvariantCulture);
        }
        public static string FormatLocalDateTimeFileName(DateTime local)
        {
            // Hyphens are used instead of colons so the text can be part of a file name.
            const string format = "yyyy'-'MM'-'dd'T'HH'-'mm'-'ss";
            return local.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string FormatUtcDate(DateTime utc)
        {
            const string format = "yyyy'-'MM'-'dd";
            return utc.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a RFC3339 string into a DateTime instance, adjusting to UTC.
        /// </summary>
        /// <param name="rfc3339Date"></param>
        /// <returns></returns>
        public static DateTime ParseToUtc(string rfc3339Date)
        {
            // A value with no offset is read as local time before it is moved to UTC.
            return DateTime.Parse(rfc3339Date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        }

        /// <summary>
        /// Parses a RFC3339 string into a DateTime instance, adjusting to local time.
        /// </summary>
        /// <param name="rfc3339Date"></param>
        /// <returns></returns>
        public static DateTime ParseToLocal(string rfc3339Date)
        {
            // With no style flags an offset in the text is turned into local time, and the result
            // has Local kind.
            return DateTime.Parse(rfc3339Date, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }
}
