namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// Names the platform the app runs on, as used in asset-bundle and sound-bank folders.
    /// </summary>
    public interface PlatformProvider
    {
        string GetPlatformAssetBundleFolder();

        string GetPlatformString<T>(T platform) where T : struct;

        string GetCurrentPlatformString();
    }
}
