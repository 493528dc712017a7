using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AOT;

/// <summary>
/// Delivers the SDK's named notifications (network status change, catalog refreshed, ...) to the
/// registered listeners. They are called on the SDK's own thread; the listeners route the work to
/// the main thread. The user data arrives as a native string map.
/// </summary>
public class NimbleBridge_NotificationCenter
{
    private delegate void BridgeNotificationCallback(string name, IntPtr userData, IntPtr callbackDataPtr);

    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_NotificationCenter_registerListener(string name, BridgeNotificationCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_NotificationCenter_unregisterListener(IntPtr listener);

    [MonoPInvokeCallback(typeof(BridgeNotificationCallback))]
    private static void OnNotificationCallback(string name, IntPtr userData, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        Dictionary<string, object> data = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> entry in MarshalUtility.ConvertPtrToDictionary(userData)) {
            data[entry.Key] = entry.Value;
        }
        NimbleBridge_NotificationListener listener = (NimbleBridge_NotificationListener)helper.GetData(callbackDataPtr);
        listener.Callback(name, data, listener);
    }

    private NimbleBridge_NotificationCenter() {}

    public static void RegisterListener(string name, NimbleBridge_NotificationListener listener) {
        if (listener.callbackData == IntPtr.Zero) {
            listener.callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(listener);
        }
        listener.listener = NimbleBridge_NotificationCenter_registerListener(name, OnNotificationCallback, listener.callbackData);
    }

    public static void UnregisterListener(NimbleBridge_NotificationListener listener) {
        if (listener.listener != IntPtr.Zero) {
            NimbleBridge_NotificationCenter_unregisterListener(listener.listener);
            listener.listener = IntPtr.Zero;
        }
    }
}
