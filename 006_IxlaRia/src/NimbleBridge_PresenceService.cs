/*
 * Wraps a native presence service with the same pattern as the messaging wrapper. Delegates are
 * registered with NimbleBridge_CallbackHelper, static trampolines are passed to native code, and
 * trampolines resolve the delegate and queue it through RunOnMainThread. Three listener kinds each
 * have an add and remove pair built around an opaque handle. Connect reports asynchronously.
 * UpdateStatus, Subscribe and Unsubscribe return a NimbleBridge_Error straight from the native
 * result. The disconnect listener reports reasons using
 * NimbleBridge_MessagingService.DisconnectionReason.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using AOT;

public class NimbleBridge_PresenceService
{
    /// <summary>
    /// Handle holding the native listener pointer; its only use is to be passed to
    /// RemovePresenceUpdatedListener.
    /// </summary>
    public class PresenceUpdatedListener {
        internal IntPtr listener;
        internal PresenceUpdatedListener(IntPtr listener) {
            this.listener = listener;
        }
    }

    /// <summary>
    /// Handle for RemovePresenceErrorListener, built only inside this assembly.
    /// </summary>
    public class PresenceErrorListener {
        internal IntPtr listener;
        internal PresenceErrorListener(IntPtr listener) {
            this.listener = listener;
        }
    }

    /// <summary>
    /// Handle for RemovePresenceDisconnectedListener, built only inside this assembly.
    /// </summary>
    public class PresenceDisconnectedListener {
        internal IntPtr listener;
        internal PresenceDisconnectedListener(IntPtr listener) {
            this.listener = listener;
        }
    }

    /// <summary>
    /// Public callback shapes; strings arrive already converted to managed strings by the
    /// trampolines' marshalled parameters.
    /// </summary>
    public delegate void PresenceStatusCallback(string personaId, string status);
    public delegate void PresenceErrorCallback(NimbleBridge_Error error, string data);
    public delegate void PresenceDisconnectedCallback(NimbleBridge_MessagingService.DisconnectionReason disconnectionReason);
    public delegate void PresenceCallback(NimbleBridge_Error error);

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_PresenceService_addPresenceUpdatedListener(BridgePresenceStatusCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_PresenceService_removePresenceUpdatedListener(IntPtr listener);

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_PresenceService_addPresenceErrorListener(BridgePresenceErrorCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_PresenceService_removePresenceErrorListener(IntPtr listener);

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_PresenceService_addPresenceDisconnectedListener(BridgePresenceDisconnectedCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_PresenceService_removePresenceDisconnectedListener(IntPtr listener);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_PresenceService_connect(BridgePresenceCallback callback,
                                                            IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_PresenceService_disconnect();

    /// <summary>
    /// Unlike Connect, this reports synchronously: native code returns an error pointer, which
    /// UpdateStatus wraps immediately.
    /// </summary>
    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_PresenceService_updateStatus(string status);

    /// <summary>
    /// Takes a pointer to a native string array built by MarshalUtility.ConvertArrayToPtr.
    /// </summary>
    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_PresenceService_subscribe(IntPtr personaIds);

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_PresenceService_unsubscribe(IntPtr personaIds);

    /// <summary>
    /// Native-side signatures; string parameters are marshalled from native strings by the runtime
    /// before the trampoline body runs.
    /// </summary>
    private delegate void BridgePresenceStatusCallback(string personaId, string status, IntPtr callbackDataPtr);
    private delegate void BridgePresenceErrorCallback(IntPtr errorPtr, string data, IntPtr callbackDataPtr);
    private delegate void BridgePresenceDisconnectedCallback(int disconnectionReason, IntPtr callbackDataPtr);
    private delegate void BridgePresenceCallback(IntPtr errorPtr, IntPtr callbackDataPtr);

    /// <summary>
    /// The strings are passed straight through to the user callback; only the delegate lookup and
    /// deferral happen here.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgePresenceStatusCallback))]
    private static void OnPresenceStatusCallback(string personaId, string status, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var callback = (PresenceStatusCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(personaId, status);
        });
    }

    [MonoPInvokeCallback(typeof(BridgePresenceErrorCallback))]
    private static void OnPresenceErrorCallback(IntPtr errorPtr, string data, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (PresenceErrorCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(error, data);
        });
    }

    /// <summary>
    /// Reuses the messaging enum with an unchecked cast, so presence disconnect codes must use the
    /// same integer values as DisconnectionReason.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgePresenceDisconnectedCallback))]
    private static void OnPresenceDisconnectedCallback(int disconnectionReason, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var callback = (PresenceDisconnectedCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback((NimbleBridge_MessagingService.DisconnectionReason)disconnectionReason);
        });
    }

    /// <summary>
    /// Completion trampoline for Connect only; it expects a PresenceCallback behind the data
    /// pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgePresenceCallback))]
    private static void OnPresenceCallback(IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (PresenceCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(error);
        });
    }

    /// <summary>
    /// No instance state, so GetComponent can return a new object on every call without losing
    /// registrations.
    /// </summary>
    private NimbleBridge_PresenceService() { }

    public static NimbleBridge_PresenceService GetComponent() {
        return new NimbleBridge_PresenceService();
    }

    public PresenceUpdatedListener AddPresenceUpdatedListener(PresenceStatusCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        IntPtr listener = NimbleBridge_PresenceService_addPresenceUpdatedListener(
            OnPresenceStatusCallback, callbackData);
        return new PresenceUpdatedListener(listener);
    }

    public void RemovePresenceUpdatedListener(PresenceUpdatedListener listener) {
        NimbleBridge_PresenceService_removePresenceUpdatedListener(listener.listener);
    }

    /// <summary>
    /// Registers OnPresenceErrorCallback; the returned handle is later passed to
    /// RemovePresenceErrorListener.
    /// </summary>
    public PresenceErrorListener AddPresenceerrorListener(PresenceErrorCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        IntPtr listener = NimbleBridge_PresenceService_addPresenceErrorListener(
            OnPresenceErrorCallback, callbackData);
        return new PresenceErrorListener(listener);
    }

    public void RemovePresenceErrorListener(PresenceErrorListener listener) {
        NimbleBridge_PresenceService_removePresenceErrorListener(listener.listener);
    }

    public PresenceDisconnectedListener AddPresenceDisconnectedListener(PresenceDisconnectedCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        IntPtr listener = NimbleBridge_PresenceService_addPresenceDisconnectedListener(
            OnPresenceDisconnectedCallback, callbackData);
        return new PresenceDisconnectedListener(listener);
    }

    public void RemovePresenceDisconnectedListener(PresenceDisconnectedListener listener) {
        NimbleBridge_PresenceService_removePresenceDisconnectedListener(listener.listener);
    }

    /// <summary>
    /// The result arrives later through OnPresenceCallback on RunOnMainThread, not as a return
    /// value.
    /// </summary>
    public void Connect(PresenceCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_PresenceService_connect(
            OnPresenceCallback,
            callbackData);
    }

    public void Disconnect()
    {
        NimbleBridge_PresenceService_disconnect();
    }

    /// <summary>
    /// The status string is marshalled by the default P/Invoke string rules for the duration of the
    /// call.
    /// </summary>
    public NimbleBridge_Error UpdateStatus(string status) {
        IntPtr error = NimbleBridge_PresenceService_updateStatus(status);
        return new NimbleBridge_Error(error);
    }

    public NimbleBridge_Error Subscribe(List<string> personaIds) {
        // Starts as IntPtr.Zero so the finally block has a defined value to pass even if
        // ConvertArrayToPtr throws.
        var personaIdsPtr = IntPtr.Zero;
        IntPtr error;
        try {
            personaIdsPtr = MarshalUtility.ConvertArrayToPtr(personaIds);
            error = NimbleBridge_PresenceService_subscribe(personaIdsPtr);
        }
        finally {
            // The native string array is released whether or not the native call throws, so native
            // code must not keep this pointer after subscribe returns.
            MarshalUtility.DisposeStringArrayPtr(personaIdsPtr);
        }
        // Only the returned error pointer outlives the freed array; it is wrapped after cleanup.
        return new NimbleBridge_Error(error);
    }

    /// <summary>
    /// Same allocate, call and release sequence as Subscribe, calling the native unsubscribe
    /// function instead.
    /// </summary>
    public NimbleBridge_Error Unsubscribe(List<string> personaIds) {
        var personaIdsPtr = IntPtr.Zero;
        IntPtr error;
        try {
            personaIdsPtr = MarshalUtility.ConvertArrayToPtr(personaIds);
            error = NimbleBridge_PresenceService_unsubscribe(personaIdsPtr);
        }
        finally {
            MarshalUtility.DisposeStringArrayPtr(personaIdsPtr);
        }
        return new NimbleBridge_Error(error);
    }
}
