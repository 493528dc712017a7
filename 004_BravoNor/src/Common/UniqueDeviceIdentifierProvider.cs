/*
 * Declares one method that returns a device identifier as a string.
 */
namespace BravoNor.Common
{
    public interface UniqueDeviceIdentifierProvider
    {
        string GetUniqueDeviceId();
    }
}
