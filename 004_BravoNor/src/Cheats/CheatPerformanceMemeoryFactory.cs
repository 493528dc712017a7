using UnityEngine;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Always hands back the Android implementation, whatever platform is running.
    /// </summary>
    public class CheatPerformanceMemeoryFactory
    {
        public CheatPerformanceMemeoryFactory()
        {
        }

        public CheatPerformanceMemory GetCheatPerformanceMemory()
        {
            // Creating this needs the Android Java bridge, so calling it on other platforms is
            // expected to fail.
            return new CheatPerformanceMemoryAndroid();
        }
    }
}
