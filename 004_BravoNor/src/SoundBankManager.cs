/*
 * Keeps one reference-counted table of loaded sound banks, keyed by bank name, that survives scene
 * loads. Every load goes through LoadSoundBank, which either reuses an entry or creates a handle
 * through the factory, and UnloadBank counts users down. The menu bank and the gameplay bank
 * replace each other. ClearLevelSpecificSoundBanks drops every bank outside the "Init", global,
 * menu and gameplay set, whatever its count. LoadInitialSoundBanks loads "Init", then the globals,
 * then the menu bank.
 */
using BravoNor;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

public class SoundBankManager : View
{
    [Inject]
    public SoundBankHandleFactory SoundBankHandleFactory { private get; set; }

    [Inject]
    public ResourceLoader ResourceLoader { private get; set; }

    [Inject]
    public ChannelLogger ChannelLogger { private get; set; }

    public List<string> GlobalSoundBanks = new List<string>();
    public string GlobalMenuSoundBank = string.Empty;
    public string GlobalGameplaySoundBank = string.Empty;

    public bool AreGlobalSoundBanksLoaded { get; private set; }

    public enum LoadType { Synchronous, Asynchronous }

    private static SoundBankManager Instance;

    private Dictionary<string, LoadedSoundBank> LoadedBanks = new Dictionary<string, LoadedSoundBank>();

    public static SoundBankManager GetInstance()
    {
        return Instance;
    }

    protected override void Awake()
    {
        base.Awake();
        // Instance points at the last SoundBankManager to wake, and DontDestroyOnLoad keeps it and
        // its table across scenes.
        Instance = this;
        DontDestroyOnLoad(this);
    }

    private void OnApplicationQuit()
    {
        foreach (var bank in LoadedBanks)
        {
            bank.Value.Unload();
        }

        LoadedBanks.Clear();
    }

    private void LoadSoundBank(string bank, LoadType loadType)
    {
        // A repeat request only raises the count, and the later call's load type is ignored. For
        // example, loading "A" twice gives RefCount 2, and it takes two UnloadBank calls before
        // "A" is unloaded.
        if (LoadedBanks.TryGetValue(bank, out LoadedSoundBank loadedBank))
        {
            loadedBank.RefCount++;
        }
        else
        {
            var soundBankHandle = SoundBankHandleFactory.Create(bank, loadType == LoadType.Asynchronous);
            soundBankHandle.Load(ResourceLoader, ChannelLogger);
            loadedBank = new LoadedSoundBank(soundBankHandle);
            LoadedBanks.Add(bank, loadedBank);
        }
    }

    public void UnloadBanks(List<string> soundBanks)
    {
        for (int i = 0; i < soundBanks.Count; i++)
        {
            UnloadBank(soundBanks[i]);
        }
    }

    public void UnloadBank(string bank)
    {
        // Names that are not in the table are ignored.
        if (LoadedBanks.TryGetValue(bank, out LoadedSoundBank loadedBank))
        {
            loadedBank.RefCount--;

            if (loadedBank.RefCount <= 0)
            {
                loadedBank.Unload();
                LoadedBanks.Remove(bank);
            }
        }
    }

    public void LoadInitialSoundBanks()
    {
        LoadSoundBank("Init", LoadType.Synchronous);

        foreach (var bank in GlobalSoundBanks)
        {
            LoadSoundBank(bank, LoadType.Synchronous);
        }

         AreGlobalSoundBanksLoaded = true;

        LoadMenuSounds();
    }

    public void ClearLevelSpecificSoundBanks()
    {
        // Names are collected first because removing entries while enumerating the dictionary's
        // keys would throw.
        var banksToRemove = new List<string>();

        foreach (var bank in LoadedBanks.Keys)
        {
            if (bank != "Init" && bank != GlobalGameplaySoundBank && bank != GlobalMenuSoundBank && !GlobalSoundBanks.Contains(bank))
            {
                banksToRemove.Add(bank);
            }
        }

        for (int i = 0; i < banksToRemove.Count; i++)
        {
            var bank = banksToRemove[i];
            // Unloaded whatever its RefCount, so other users of the bank lose it too.
            LoadedBanks[bank].Unload();
            LoadedBanks.Remove(bank);
        }
    }

    public void LoadSoundBanksAsync(List<string> soundBanks)
    {
        foreach (var bank in soundBanks)
        {
            LoadSoundBank(bank, LoadType.Asynchronous);
        }
    }

    public void LoadGameplaySounds()
    {
        LoadSoundBank(GlobalGameplaySoundBank, LoadType.Synchronous);

        if (LoadedBanks.TryGetValue(GlobalMenuSoundBank, out LoadedSoundBank bankToRemove))
        {
            // The menu bank is unloaded outright, not counted down, once the gameplay bank is
            // loaded.
            bankToRemove.Unload();
            LoadedBanks.Remove(GlobalMenuSoundBank);
        }

        ClearLevelSpecificSoundBanks();
    }

    public void LoadMenuSounds()
    {
        LoadSoundBank(GlobalMenuSoundBank, LoadType.Synchronous);

        if (LoadedBanks.TryGetValue(GlobalGameplaySoundBank, out LoadedSoundBank bankToRemove))
        {
            // The gameplay bank is unloaded outright, whatever its count, once the menu bank is
            // loaded.
            bankToRemove.Unload();
            LoadedBanks.Remove(GlobalGameplaySoundBank);
        }

        ClearLevelSpecificSoundBanks();
    }
}
