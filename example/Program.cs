using System;
using Bramelio.FMDateTime.VC;
using CIA_CSS;

namespace Bramelio.FMDateTime.VC.Example
{
    /// <summary>
    /// Parses each argument as typed text through the server and prints the date and its FileMan form.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var formatter = new FMDateTimeFormatter();
            using (var parser = new MidnightQuirkFMDateTimeParser(
                new ServerFMDateTimeParser(new StandInSession(), new FMDateTimeParser())))
            {
                foreach (string text in args)
                {
                    DateTime? date_time = parser.Parse(text);
                    Console.WriteLine(date_time == null
                        ? "\"" + text + "\": not a date"
                        : "\"" + text + "\": " + date_time.Value.ToString("yyyy-MM-dd HH:mm:ss")
                          + " " + formatter.Format(date_time.Value));
                }
            }
        }
    }
}
