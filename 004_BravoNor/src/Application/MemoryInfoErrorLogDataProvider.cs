/*
 * Supplies one extra error-log entry keyed "Bytes Free", holding the current free memory byte
 * count as a decimal string; the nullable return is always filled here.
 */
using System.Collections.Generic;

namespace BravoNor.Application
{
    public class MemoryInfoErrorLogDataProvider : ICustomErrorLogDataProvider
    {
        public KeyValuePair<string, string>? GetCustomErrorLogData()
        {
            var memInfo = new MemoryInfo();
            var freeMemBytes = memInfo.GetFreeMemoryBytes();

            KeyValuePair<string, string> pair = new KeyValuePair<string, string>("Bytes Free", freeMemBytes.ToString());
            return pair;
        }
    }
}
