// Stand-in for the native "meminfo" plugin the app uses to read the device's free memory: getMemInfo() fills minf
// from the system's memory table (/proc/meminfo on this machine, values in kilobytes) and answers false when it
// cannot be read.
using System;
using System.IO;

public static class meminfo
{
    public class MemInf
    {
        public long memfree;
    }

    public static MemInf minf = new MemInf();

    public static bool getMemInfo()
    {
        try
        {
            foreach (string line in File.ReadLines("/proc/meminfo"))
            {
                // "MemFree:        123456 kB"
                if (line.StartsWith("MemFree:", StringComparison.Ordinal))
                {
                    string[] parts = line.Substring("MemFree:".Length).Trim().Split(' ');
                    return long.TryParse(parts[0], out minf.memfree);
                }
            }
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
        return false;
    }
}
