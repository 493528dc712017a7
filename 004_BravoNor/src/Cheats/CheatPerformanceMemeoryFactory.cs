using UnityEngine;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Hands back the Android implementation on Android, and the zero implementation elsewhere
    /// (the editor and the other platforms).
    /// </summary>
    public class CheatPerformanceMemeoryFactory
    {
        public CheatPerformanceMemeoryFactory()
        {
        }

        public CheatPerformanceMemory GetCheatPerformanceMemory()
        {
            // Creating the Android one needs the Android Java bridge.
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                return new CheatPerformanceMemoryAndroid();
            }
            return new CheatPerformanceMemoryZero();
        }
    }
}
