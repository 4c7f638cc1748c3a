using System;
using System.Text;

namespace Bramelio.FMDateTime.VC
{
    public class FMDateTimeFormatter : IFMDateTimeFormatter
    {
        /// <summary>
        /// Converts a System.DateTime object to FileMan date/time value
        /// 
        /// NOTE: All times are in a local hospital time zone
        /// 
        /// Use System.DateTime.Kind if you need to represent different TimeZones
        /// 
        /// </summary>
        public String Format(DateTime datetime)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append((datetime.Year - 1700).ToString("000"));
            sb.Append(datetime.Month.ToString("00"));
            sb.Append(datetime.Day.ToString("00"));

            // Exact midnight counts as no time, so only the date is written, e.g. 2007-01-01 00:00
            // gives "3070101".
            bool time_defined = datetime.TimeOfDay.TotalSeconds > 0;

            if (time_defined)
            {
                sb.Append(".");
                sb.Append(datetime.Hour.ToString("00"));

                // If minutes are not defined, skip down
                if (datetime.Minute > 0 || 
                    datetime.Second > 0)
                {
                    sb.Append(datetime.Minute.ToString("00"));

                    // If seconds are not defined, skip down
                    if (datetime.Second > 0)
                    {
                        sb.Append(datetime.Second.ToString("00"));
                    }
                }
            }

            // final string
            string res = sb.ToString();

            // Remove ending zeroes, if time is defined
            if (time_defined) res = res.TrimEnd('0');

            return res;
        }
    }
}
