/*
 * Reports free memory in bytes by multiplying meminfo's kilobyte count by 1024, or returns -1 when
 * the read fails.
 */
namespace BravoNor.Application
{
    public class MemoryInfo
    {
        public long GetFreeMemoryBytes()
        {
            bool success = meminfo.getMemInfo();
            if (!success) {
                return -1;
            }
            return meminfo.minf.memfree * 1024;
        }
    }
}
