namespace BravoNor.Common
{
    /// <summary>
    /// The device and user ids the platform SDK assigned.
    /// </summary>
    public interface NimbleSynergyEnvironment
    {
        string GetEaDeviceId();

        string GetSynergyId();
    }
}
