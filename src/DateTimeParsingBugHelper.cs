namespace Bramelio.FMDateTime.VC
{
    public static class DateTimeParsingBugHelper
    {
        /// <summary>
        /// For some reason YS_DATETIME sends over "time only" times at "00:00:01".
        /// There's no way this actually lines up with roundtripping, and I don't
        /// think this fixup is exactly what we want.
        /// </summary>
        public static System.DateTime? GetProperDateTime(
            string text, System.DateTime? date_time)
        {
            // Null or empty text, or a null result, passes through unchanged.
            if (string.IsNullOrEmpty(text) || date_time == null)
                return date_time;

            // Only a value landing exactly on second 1 whose text ends in a zero minute field is
            // shifted back; "10:30" parsed as 10:30:01 becomes 10:30:00.
            bool bug_case = date_time.Value.Second == 1
                         && (text.EndsWith(":00") || text.EndsWith(":0"));

            if (bug_case)
                return date_time - System.TimeSpan.FromSeconds(1);

            return date_time;
        }
    }
}
