namespace BravoNor.Utilities
{
    /// <summary>
    /// Interface that provides platform agnostic device based data.
    /// </summary>
    public interface DeviceInfoProvider
    {
        /// <summary>
        /// Retrieves a string with the device identifier.
        /// </summary>
        /// <returns>A string with the device identifier.</returns>
        string GetDeviceId();
    }
}
