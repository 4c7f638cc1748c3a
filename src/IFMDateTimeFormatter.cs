/*
 * Contract for turning a DateTime into FileMan date/time text.
 */
using System;

namespace Bramelio.FMDateTime.VC
{
    public interface IFMDateTimeFormatter
    {
        String Format(DateTime datetime);
    }
}
