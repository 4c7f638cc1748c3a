using System;

namespace Bramelio.FMDateTime.VC
{
    /// <summary>
    /// Wraps an <see cref="IDateTimeParser" />, and resolves the 
    /// problem where instead of midnight, it gives you the last second
    /// of the previous day, e.g. Mar 13, 23:59:59 instead of Mar 14, 00:00:00
    /// when the time is specified but the seconds are not.
    /// </summary>
    public class MidnightQuirkFMDateTimeParser : IDateTimeParser, IDisposable
    {
        /// <summary>
        /// Do not use after this has been disposed.  Sorry.
        /// </summary>
        private IDateTimeParser _inner_parser;

        /// <summary>
        /// The wrapper takes ownership of the inner parser and disposes it with itself.
        /// </summary>
        public MidnightQuirkFMDateTimeParser(IDateTimeParser inner_parser)
        {
            _inner_parser = inner_parser;
        }

        public DateTime? Parse(string date_time)
        {
            if (_inner_parser == null)
                throw new System.InvalidOperationException("Cannot be used after being disposed");

            var result_dt = _inner_parser.Parse(date_time);
            // Corrects the one-second offset the server adds when the input text gives no seconds.
            return DateTimeParsingBugHelper.GetProperDateTime(date_time, result_dt);
        }

        public void Dispose()
        {
            if (_inner_parser != null)
            {
                ((IDisposable)_inner_parser).Dispose();
                // Clearing the field makes later Parse calls throw and repeat Dispose calls do
                // nothing.
                _inner_parser = null;
            }
        }
    }
}
