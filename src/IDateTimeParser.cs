using System;

namespace Bramelio.FMDateTime.VC
{
    /// <summary>
    /// Reads a date and time as a person types it; returns null when the text cannot be read as a date.
    /// </summary>
    public interface IDateTimeParser
    {
        DateTime? Parse(string str);
    }
}
