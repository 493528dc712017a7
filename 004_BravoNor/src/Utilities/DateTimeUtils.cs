/*
 * Measures elapsed time since a Unix timestamp in seconds, using the given clock or system UTC
 * time; future timestamps give negative spans.
 */
using System;

namespace BravoNor.Utilities
{
    public static class DateTimeUtils
    {
        public static TimeSpan GetTimeSinceUnixTimestamp(double unixTimeStamp,DateTimeFactory dateTimeFactory = null)
        {
            if(dateTimeFactory == null)
            {
                dateTimeFactory = new SystemDateTimeFactory();
            }
            return dateTimeFactory.UtcNow() - Engine.Utilities.DateTimeUtils.Epoch.AddSeconds( unixTimeStamp );
        }
    }
}
