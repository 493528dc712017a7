namespace BravoNor.Common
{
    /// <summary>
    /// Whether the device is on wifi.
    /// </summary>
    public interface IReachabilityDetector
    {
        bool IsOnWifi { get; }
    }
}
