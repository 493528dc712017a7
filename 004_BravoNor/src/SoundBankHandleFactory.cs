/*
 * Makes sound bank handles for a bank name, choosing asynchronous or synchronous loading by flag.
 */
using BravoNor.Multiplayer.Config;

public class SoundBankHandleFactory
{
    [Inject]
    public PlatformProvider PlatformProvider { private get; set; }

    private string RootPath;

    [PostConstruct]
    public void Init()
    {
        // Runs after injection, and Create relies on it; for platform string P, bank "Init" maps
        // to "Audio/P/Init".
        RootPath = $"Audio/{PlatformProvider.GetCurrentPlatformString()}/";
    }

    public SoundBankHandle Create(string bank, bool shouldAsyncLoad)
    {
        var assetPath = RootPath + bank;

        if (shouldAsyncLoad)
        {
            return new AsyncSoundBankHandle(assetPath);
        }

        return new SynchronousSoundBankHandle(assetPath);
    }
}
