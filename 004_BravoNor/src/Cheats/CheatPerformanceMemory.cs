namespace BravoNor.Cheats
{
    /// <summary>
    /// Reads the memory the process uses, in the platform's own way.
    /// </summary>
    public interface CheatPerformanceMemory
    {
        long GetResidentMemoryUsage();
    }
}
