using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Carries managed callbacks through native calls and back to the main thread. MakeCallbackData
/// pins a managed object behind an opaque pointer that the native side hands back unchanged;
/// RunOnMainThread queues work from the SDK's threads until the main loop pumps it with Update
/// (through a NimbleBridge_MainThreadDispatcher made on the first call from the main thread).
/// </summary>
public class NimbleBridge_CallbackHelper
{
    private static readonly NimbleBridge_CallbackHelper instance = new NimbleBridge_CallbackHelper();

    private readonly Queue<Action> mainThreadActions = new Queue<Action>();
    private NimbleBridge_MainThreadDispatcher dispatcher;

    private NimbleBridge_CallbackHelper() {}

    public static NimbleBridge_CallbackHelper Get() {
        return instance;
    }

    /// <summary>
    /// The handle stays allocated: listeners keep answering through the same pointer for as long
    /// as the native side holds it.
    /// </summary>
    public IntPtr MakeCallbackData(object data) {
        if (dispatcher == null) {
            GameObject holder = new GameObject("NimbleBridge_MainThreadDispatcher");
            UnityEngine.Object.DontDestroyOnLoad(holder);
            dispatcher = holder.AddComponent<NimbleBridge_MainThreadDispatcher>();
        }
        return GCHandle.ToIntPtr(GCHandle.Alloc(data));
    }

    public object GetData(IntPtr callbackData) {
        if (callbackData == IntPtr.Zero) {
            return null;
        }
        return GCHandle.FromIntPtr(callbackData).Target;
    }

    public void RunOnMainThread(Action action) {
        lock (mainThreadActions) {
            mainThreadActions.Enqueue(action);
        }
    }

    /// <summary>
    /// Runs the queued callbacks on the calling (main) thread; callbacks queued while these run wait
    /// for the next call. Answers how many ran.
    /// </summary>
    public int Update() {
        Action[] actions;
        lock (mainThreadActions) {
            actions = mainThreadActions.ToArray();
            mainThreadActions.Clear();
        }
        foreach (Action action in actions) {
            action();
        }
        return actions.Length;
    }
}
