// Stand-in for Wwise's AkSoundEngine: a silent sound engine. Calls check their arguments and succeed; banks are kept
// by id so that unloading knows them; events get playing ids; nothing is heard. The callback of an asynchronous bank
// load comes on a later frame of the engine stand-in's player loop, as the integration delivers its callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AkSoundEngine
{
    public delegate void BankCallback(uint in_bankID, IntPtr in_InMemoryBankPtr, AKRESULT in_eLoadResult, uint in_memPoolId, object in_Cookie);

    private static readonly object sync = new object();
    private static readonly Dictionary<uint, IntPtr> loadedBanks = new Dictionary<uint, IntPtr>();
    private static readonly List<Action> pendingCallbacks = new List<Action>();
    private static uint lastBankId;
    private static uint lastPlayingId;
    private static bool hooked;

    public static AKRESULT LoadBank(IntPtr in_pInMemoryBankPtr, uint in_uInMemoryBankSize, out uint out_bankID)
    {
        out_bankID = 0;
        if (in_pInMemoryBankPtr == IntPtr.Zero || in_uInMemoryBankSize == 0)
        {
            return AKRESULT.AK_InvalidParameter;
        }
        lock (sync)
        {
            out_bankID = ++lastBankId;
            loadedBanks[out_bankID] = in_pInMemoryBankPtr;
        }
        return AKRESULT.AK_Success;
    }

    /// <summary>Starts the load; the callback reports its result on the next frame.</summary>
    public static AKRESULT LoadBank(IntPtr in_pInMemoryBankPtr, uint in_uInMemoryBankSize, BankCallback in_pfnBankCallback, object in_pCookie, out uint out_bankID)
    {
        AKRESULT result = LoadBank(in_pInMemoryBankPtr, in_uInMemoryBankSize, out out_bankID);
        if (result == AKRESULT.AK_Success && in_pfnBankCallback != null)
        {
            uint bankId = out_bankID;
            lock (sync)
            {
                if (!hooked)
                {
                    hooked = true;
                    PlayerLoop.Updating += DeliverCallbacks;
                }
                pendingCallbacks.Add(() => in_pfnBankCallback(bankId, in_pInMemoryBankPtr, AKRESULT.AK_Success, 0, in_pCookie));
            }
        }
        return result;
    }

    public static AKRESULT UnloadBank(uint in_bankID, IntPtr in_pInMemoryBankPtr)
    {
        lock (sync)
        {
            return loadedBanks.Remove(in_bankID) ? AKRESULT.AK_Success : AKRESULT.AK_IDNotFound;
        }
    }

    private static void DeliverCallbacks()
    {
        Action[] due;
        lock (sync)
        {
            due = pendingCallbacks.ToArray();
            pendingCallbacks.Clear();
        }
        foreach (Action callback in due)
        {
            callback();
        }
    }

    public static AKRESULT RegisterGameObj(GameObject gameObject)
    {
        return gameObject == null ? AKRESULT.AK_InvalidParameter : AKRESULT.AK_Success;
    }

    /// <summary>Posts an event (on the object, or globally when it is null); returns its playing id, 0 if unnamed.</summary>
    public static uint PostEvent(string in_pszEventName, GameObject in_gameObjectID)
    {
        return string.IsNullOrEmpty(in_pszEventName) ? 0 : NextPlayingId();
    }

    public static uint PostEvent(uint in_eventID, GameObject in_gameObjectID)
    {
        return in_eventID == 0 ? 0 : NextPlayingId();
    }

    private static uint NextPlayingId()
    {
        lock (sync)
        {
            return ++lastPlayingId;
        }
    }

    public static AKRESULT SetState(string in_pszStateGroup, string in_pszState)
    {
        return string.IsNullOrEmpty(in_pszStateGroup) || string.IsNullOrEmpty(in_pszState) ? AKRESULT.AK_InvalidParameter : AKRESULT.AK_Success;
    }

    public static AKRESULT SetRTPCValue(string in_pszRtpcName, float in_value)
    {
        return string.IsNullOrEmpty(in_pszRtpcName) ? AKRESULT.AK_InvalidParameter : AKRESULT.AK_Success;
    }

    public static AKRESULT SetRTPCValue(string in_pszRtpcName, float in_value, GameObject in_gameObjectID)
    {
        return SetRTPCValue(in_pszRtpcName, in_value);
    }

    public static AKRESULT SetRTPCValue(uint in_rtpcID, float in_value)
    {
        return in_rtpcID == 0 ? AKRESULT.AK_InvalidParameter : AKRESULT.AK_Success;
    }

    public static AKRESULT SetRTPCValue(uint in_rtpcID, float in_value, GameObject in_gameObjectID)
    {
        return SetRTPCValue(in_rtpcID, in_value);
    }

    public static AKRESULT SetGameObjectAuxSendValues(GameObject in_gameObjectID, AkAuxSendArray in_AuxSendValues, uint in_uNumSendValues)
    {
        return in_gameObjectID == null || in_AuxSendValues == null || in_uNumSendValues > in_AuxSendValues.m_Count
            ? AKRESULT.AK_InvalidParameter : AKRESULT.AK_Success;
    }
}
