using BravoNor.Multiplayer.Config;

namespace BravoNor.Common
{
    /// <summary>
    /// The platform provider as PlatformProviderFactory hands it out.
    /// </summary>
    public interface IPlatformProvider : PlatformProvider
    {
    }
}
