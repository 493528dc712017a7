namespace BravoNor.Common
{
    /// <summary>
    /// The platform name that goes into the remote configuration's file name.
    /// </summary>
    public interface GatsConfig
    {
        string GetPlatformName();
    }
}
