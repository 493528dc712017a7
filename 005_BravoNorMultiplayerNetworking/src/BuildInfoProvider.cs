namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// Version and environment of the running build.
    /// </summary>
    public interface BuildInfoProvider
    {
        string GetBuildVersion();

        bool IsLiveEnvironment();

        BuildEnvironment GetBuildEnvironment();
    }
}
