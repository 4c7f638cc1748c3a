/*
 * Contract for reading FileMan date/time text as a nullable DateTime.
 */
using System;

namespace Bramelio.FMDateTime.VC
{
    public interface IFMDateTimeParser
    {
        DateTime? Parse(string str);
    }
}
