/*
 * Turns a FileMan date string into a DateTime. The string holds a three-digit year offset from
 * 1700, then an optional month, day and dotted time. The result is null when the text does not
 * match or names an impossible date. A missing month or day falls back to 1, and a missing time
 * part falls back to 0.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Bramelio.FMDateTime.VC
{
    /// <summary>
    /// Converts FileMan date/time values to System.DateTime objects
    /// </summary>
    public class FMDateTimeParser : IFMDateTimeParser
    {
        // We don't use the Japanese calendar
        private static Calendar _calendar = new GregorianCalendar();

        /// <summary>
        /// Time digits are captured greedily in pairs, so ".0930" gives hour 09 and minute 30,
        /// while ".093" gives hour 09 and minute 3.
        /// </summary>
        private static readonly Regex _fm_regex = 
            new System.Text.RegularExpressions.Regex(@"^(\d{3})(\d{2})?(\d{2})?(\.(\d{1,2})?(\d{1,2})?(\d{1,2})?)?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public DateTime? Parse(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;

            var match = _fm_regex.Match(s);

            if (match == null || match.Groups.Count != 8)
                return null;
           
            int year = int.Parse(match.Groups[1].Value) + 1700;
            
            int month;
            // An empty month group fails TryParse and becomes 1, so "307" parses as 2007-01-01; an
            // explicit "00" parses to 0 and the constructor below then throws.
            if (!int.TryParse(match.Groups[2].Value, out month))
                month = 1;

            int day;
            if (!int.TryParse(match.Groups[3].Value, out day))
                day = 1;

            int hour = ParseHourMinuteSecond(match.Groups[5].Value);
            int minute = ParseHourMinuteSecond(match.Groups[6].Value);
            int second = ParseHourMinuteSecond(match.Groups[7].Value);

            try
            {
                return new DateTime(
                    year, month, day,
                    hour, minute, second,
                    _calendar);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Out-of-range parts such as month 13, day 32 or hour 25 end here as null rather
                // than an exception.
                return null;
            }

        }

        private static int ParseHourMinuteSecond(string s)
        {
            if (s.Length == 0)
            {
                // value is not defined, set to 0 for hours, that will automatically assign 
                // 00:00:00 to HH:mm:ss
                return 0;
            }
            
            int t;
            if (!int.TryParse(s, out t))
                return 0;
                
            // A lone digit counts as tens, so the "3" in ".093" becomes 30 minutes.
            if (s.Length == 1)
            {
                // sometimes fileman dates are like "20070101.09", that means "09:00:00"
                t *= 10;
            }

            return t;
        }
    }
}
