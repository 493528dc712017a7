namespace BravoNor.Cheats
{
    /// <summary>
    /// Which metrics the performance overlay shows; None shows nothing.
    /// </summary>
    public enum PerformanceRunType
    {
        None,
        Fps,
        Memory,
        All
    }
}
