/*
 * Loads a sound bank synchronously. Load blocks until the bank asset is loaded and then passes its
 * memory to the sound engine. Unload releases the engine's bank first and the asset after it.
 */
using BravoNor;
using BravoNor.Engine;
using UnityEngine;

public class SynchronousSoundBankHandle : SoundBankHandle
{
    private readonly string AssetPath;
    private ChannelLogger Logger;
    private ResourceLoader Loader;
    private TextAsset Asset;
    private uint BankId;

    public SynchronousSoundBankHandle(string assetPath)
    {
        AssetPath = assetPath;
    }

    public void Load(ResourceLoader loader, ChannelLogger logger)
    {
        Loader = loader;
        Logger = logger;
        // If the asset is missing, only a warning is logged, and Unload later does nothing.
        Asset = Loader.LoadResource<TextAsset>(AssetPath);

        if (null != Asset)
        {
            LoadSoundBank();
        }
        else
        {
            Logger.LogWarning("AUDIO", $"Failed to load sound bank asset {AssetPath}");
        }
    }

    private void LoadSoundBank()
    {
        var result = AkSoundEngine.LoadBank(Asset.Address, Asset.Size, out BankId);

        if (result != AKRESULT.AK_Success)
        {
            // Asset stays set after a failed LoadBank, so Unload still calls UnloadBank and
            // releases the asset.
            Logger.LogWarning("AUDIO", $"Failed to load sound bank {AssetPath}, error: {result}");
        }
    }

    public void Unload()
    {
        // UnloadAsset clears Asset, so a second Unload does nothing.
        if (null != Asset)
        {
            UnloadSoundBank();
            UnloadAsset();
        }
    }

    private void UnloadAsset()
    {
        Loader.UnloadAsset(AssetPath);
        Asset = null;
    }

    private void UnloadSoundBank()
    {
        var result = AkSoundEngine.UnloadBank(BankId, Asset.Address);

        if (result != AKRESULT.AK_Success)
        {
            Logger.LogWarning("AUDIO", $"Failed to unload sound bank {AssetPath}, error: {result}");
        }
    }
}
