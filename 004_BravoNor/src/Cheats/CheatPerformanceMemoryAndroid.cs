/*
 * Reports memory usage on Android through a Java-side object created once in the constructor. Each
 * query calls its getUsedMemorySize and passes the long back unchanged.
 */
using UnityEngine;

namespace BravoNor.Cheats
{
    public class CheatPerformanceMemoryAndroid : CheatPerformanceMemory
    {
        private AndroidJavaObject javaPerformanceMemeoryObject;

        public CheatPerformanceMemoryAndroid()
        {
            javaPerformanceMemeoryObject = new AndroidJavaObject("com.lanronix.performancememory.PerformanceMemory");
        }

        public long GetResidentMemoryUsage()
        {
            long jvMemSize = javaPerformanceMemeoryObject.Call<long>("getUsedMemorySize");
            return jvMemSize;
        }
    }
}
