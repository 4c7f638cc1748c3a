/*
 * Converts free-form date text to a DateTime in two steps. It first asks the server, through the
 * session's "CIAVMRPC STRTODAT" call, for a FileMan date string. It then hands that string to the
 * injected FileMan parser.
 */
using System;
using CIA_CSS;

namespace Bramelio.FMDateTime.VC
{
    /// <summary>
    /// Parses a given string using a backend RPC
    /// </summary>
    public class ServerFMDateTimeParser : IDateTimeParser, IDisposable
    {
        private ICSS_Session _session;
        private IFMDateTimeParser _fm_date_time_parser;

        public ServerFMDateTimeParser(
            ICSS_Session session,
            IFMDateTimeParser fm_date_time_parser)
        {
            _session = session;
            _fm_date_time_parser = fm_date_time_parser;
        }

        public DateTime? Parse(string date_time)
        {
            if (_session == null) throw new InvalidOperationException("Parser is already disposed.");
            // Empty input returns null without a server round trip.
            if (string.IsNullOrEmpty(date_time)) return null;

            string fm_date_time = this._session.CallRPCStr(
                "CIAVMRPC STRTODAT",
                new object[] { date_time, "PTSX" });

            return _fm_date_time_parser.Parse(fm_date_time);
        }

        public void Dispose()
        {
            // Only the reference is dropped; the session itself is not disposed here, and later
            // Parse calls throw.
            _session = null;
        }
    }
}
