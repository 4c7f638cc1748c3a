// Stand-in for the CIA_CSS broker library and the hospital's server, which can't be had here.
using System;
using System.Text.RegularExpressions;

namespace CIA_CSS
{
    /// <summary>
    /// Answers "CIAVMRPC STRTODAT" locally: reads month/day/year text, optionally followed by
    /// "@" and hours:minutes[:seconds], and answers FileMan's numeric form, or "" for what it
    /// can't read. A given midnight is answered as second 1, as the server does.
    /// </summary>
    public class StandInSession : ICSS_Session
    {
        private static readonly Regex _typed_regex =
            new Regex(@"^(\d{1,2})/(\d{1,2})/(\d{4})(@(\d{1,2}):(\d{1,2})(:(\d{1,2}))?)?$");

        public string CallRPCStr(string rpc_name, object[] parameters)
        {
            if (rpc_name != "CIAVMRPC STRTODAT")
                throw new NotSupportedException("Unknown remote procedure: " + rpc_name);

            var match = _typed_regex.Match((string)parameters[0]);
            if (!match.Success)
                return "";

            int month = int.Parse(match.Groups[1].Value);
            int day = int.Parse(match.Groups[2].Value);
            int year = int.Parse(match.Groups[3].Value);
            int hour = match.Groups[5].Success ? int.Parse(match.Groups[5].Value) : 0;
            int minute = match.Groups[6].Success ? int.Parse(match.Groups[6].Value) : 0;
            int second = match.Groups[8].Success ? int.Parse(match.Groups[8].Value) : 0;

            if (year < 1700 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month)
                || hour > 23 || minute > 59 || second > 59)
                return "";

            string res = (year - 1700).ToString("000") + month.ToString("00") + day.ToString("00");
            if (!match.Groups[4].Success)
                return res;

            string time = hour.ToString("00") + minute.ToString("00") + second.ToString("00");
            return res + "." + (time == "000000" ? "000001" : time.TrimEnd('0'));
        }
    }
}
