namespace BravoNor.Common
{
    /// <summary>
    /// A factory class for creating IPlatformProvider.
    /// </summary>
    public class PlatformProviderFactory
    {
        /// <summary>
        /// Always returns the Unity runtime provider; it is not chosen per platform.
        /// </summary>
        public static IPlatformProvider CreatePlatformProvider()
        {
            return new UnityRuntimePlatformProvider();
        }
    }
}
