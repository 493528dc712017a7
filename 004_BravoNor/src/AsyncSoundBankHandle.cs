/*
 * Loads a sound bank in two asynchronous stages. Load asks the resource loader for the bank asset
 * and returns at once. HandleAssetLoaded then receives the asset and passes its memory to the
 * sound engine, and OnSoundBankAsyncLoaded receives the engine's final result. Unload may be
 * called at any stage: the IsUnloaded flag makes it act only once, and it lets a late asset
 * callback give the asset back instead of loading a bank.
 */
using BravoNor;
using BravoNor.Engine;
using System;
using UnityEngine;

public class AsyncSoundBankHandle : SoundBankHandle
{
    private readonly string AssetPath;
    private ChannelLogger Logger;
    private ResourceLoader Loader;
    private TextAsset Asset;
    private uint BankId;
    /// <summary>
    /// Set by Unload and not cleared anywhere, so this handle loads nothing after its first Unload.
    /// </summary>
    private bool IsUnloaded;

    public AsyncSoundBankHandle(string assetPath)
    {
        AssetPath = assetPath;
    }

    public void Load(ResourceLoader loader, ChannelLogger logger)
    {
        Loader = loader;
        Logger = logger;

        Loader.LoadResourceAsync<TextAsset>(AssetPath, HandleAssetLoaded);
    }

    private void HandleAssetLoaded(TextAsset asset)
    {
        // Unload ran before the asset arrived, so the asset goes straight back to the loader and
        // is not kept.
        if (IsUnloaded)
        {
            if (null != asset)
            {
                Loader.UnloadAsset(AssetPath);
            }
            return;
        }

        Asset = asset;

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
        // A success here only starts the load; OnSoundBankAsyncLoaded later carries the engine's
        // final result for the bank.
        var result = AkSoundEngine.LoadBank(Asset.Address, Asset.Size, OnSoundBankAsyncLoaded, null, out BankId);

        if (result != AKRESULT.AK_Success)
        {
            Logger.LogWarning("AUDIO", $"Failed to load sound bank {AssetPath}, result: {result}");
            // Asset is already set at this point, so Unload calls UnloadBank with this BankId and
            // then releases the asset.
            Unload();
        }
    }

    private void OnSoundBankAsyncLoaded(uint in_bankID, IntPtr in_pInMemoryBankPtr, AKRESULT in_eLoadResult, uint in_memPoolId, object in_pCookie)
    {
        if (in_eLoadResult != AKRESULT.AK_Success)
        {
            Logger.LogWarning("AUDIO", $"Failed to load sound bank {AssetPath}, result: {in_eLoadResult}");
            Unload();
        }
    }

    public void Unload()
    {
        if (!IsUnloaded)
        {
            if (null != Asset)
            {
                UnloadSoundBank();
                UnloadAsset();
            }

            IsUnloaded = true;
        }
    }

    private void UnloadAsset()
    {
        Asset = null;
        Loader.UnloadAsset(AssetPath);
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
