/*
 * Memory reporter whose GetResidentMemoryUsage always returns zero and makes no platform calls.
 */
using UnityEngine;

namespace BravoNor.Cheats
{
    public class CheatPerformanceMemoryZero : CheatPerformanceMemory
    {
        public CheatPerformanceMemoryZero()
        {
        }

        public long GetResidentMemoryUsage()
        {
            return 0;
        }
    }
}
