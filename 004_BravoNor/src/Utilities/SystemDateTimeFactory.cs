/*
 * Clock that reports the current system time in UTC.
 */
using System;

namespace BravoNor.Utilities
{
    public class SystemDateTimeFactory : DateTimeFactory
    {
        public DateTime UtcNow()
        {
            return DateTime.UtcNow;
        }
    }
}
