/*
 * Bridges the Google social connector between managed code and the native NimbleCInterface
 * library, including flows that use callbacks. NimbleBridge_CallbackHelper turns each managed
 * delegate into an opaque handle, which is passed to native together with a static callback. When
 * native calls back, the static method uses that handle to look up the delegate and runs it on the
 * main thread. In the server auth code flow, native first asks the game for a code through
 * OnServerAuthCodeCallback, and the game's answer travels back to native through
 * RequestCallback_Invoke.
 */
using AOT;
using SimpleJSON;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_GoogleConnectorService : NimbleBridge_SocialConnectorBase
{
    /// <summary>
    /// Managed signature for results given to game code: parsed JSON plus an error wrapper.
    /// </summary>
    public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
    /// <summary>
    /// Game code receives a server client id and sends its answer through the given
    /// RequestCallback, which forwards it to native.
    /// </summary>
    public delegate void ServerAuthCodeCallback(string serverClientId, RequestCallback callback);

    /// <summary>
    /// Native-facing signatures use only strings and raw pointers, and the last argument is the
    /// handle made by MakeCallbackData.
    /// </summary>
    private delegate void BridgeRequestCallback(string data, IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeServerAuthCodeCallback(string serverClientId, IntPtr callbackPtr, IntPtr callbackDataPtr);

    private NimbleBridge_GoogleConnectorService()
    {
    }

    public static NimbleBridge_GoogleConnectorService GetComponent()
    {
        return new NimbleBridge_GoogleConnectorService();
    }

    public NimbleBridge_SocialConnectorBase.StateChangedListener AddStateChangedListener(NimbleBridge_SocialConnectorBase.StateChangedCallback callback)
    {
        // The managed callback is stored behind a handle. Native receives the shared static
        // OnStateChanged plus that handle, and the returned native listener pointer is wrapped so
        // it can be passed to RemoveStateChangedListener.
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        return new NimbleBridge_SocialConnectorBase.StateChangedListener(NimbleBridge_SocialConnectorGoogle_addStateChangedListener(new NimbleBridge_SocialConnectorBase.BridgeStateChangedCallback(NimbleBridge_SocialConnectorBase.OnStateChanged), callbackData));
    }
    public void RemoveStateChangedListener(NimbleBridge_SocialConnectorBase.StateChangedListener listener)
    {
        // Uses the native pointer that AddStateChangedListener kept in the wrapper.
        NimbleBridge_SocialConnectorGoogle_removeStateChangedListener(listener.listener);
    }

    public void Connect(Dictionary<string, string> parameters, string registrationSource, string authenticationSource)
    {
        // The dictionary is turned into a native buffer that lives only for this call, and the
        // finally block frees it even if the native call throws.
        IntPtr parametersPtr = MarshalUtility.ConvertDictionaryToPtr(parameters);
        try
        {
            NimbleBridge_SocialConnectorGoogle_connectBase(parametersPtr, registrationSource, authenticationSource);
        }
        finally
        {
            MarshalUtility.DisposeMapPtr(parametersPtr);
        }
    }
    public void Disconnect()
    {
        NimbleBridge_SocialConnectorGoogle_disconnect();
    }
    public NimbleBridge_SocialConnectorBase.State GetState()
    {
        return (NimbleBridge_SocialConnectorBase.State)NimbleBridge_SocialConnectorGoogle_getState();
    }
    public Dictionary<string, string> GetParameters()
    {
        return MarshalUtility.ConvertPtrToDictionary(NimbleBridge_SocialConnectorGoogle_getParameters());
    }

    public void Connect(ServerAuthCodeCallback callback)
    {
        // Starts the auth code flow: when native needs a server auth code, it calls
        // OnServerAuthCodeCallback with this callback's handle.
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_SocialConnectorGoogle_connect(OnServerAuthCodeCallback, callbackData);
    }
    public void Connect(ServerAuthCodeCallback callback, string registrationSource, string authenticationSource)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // Same as the overload above, but also passes the registration and authentication sources
        // through.
        NimbleBridge_SocialConnectorGoogle_connectWithSources(OnServerAuthCodeCallback, callbackData, registrationSource, authenticationSource);
    }
    public void RequestServerAuthCode(string serverClientId, RequestCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // The result comes back through OnRequestCallback, which uses the handle to find the
        // callback given here.
        NimbleBridge_SocialConnectorGoogle_requestServerAuthCode(serverClientId, OnRequestCallback, callbackData);
    }

    /// <summary>
    /// MonoPInvokeCallback lets AOT builds hand this static method to native. The JSON and the
    /// error are built on the calling thread before the callback is queued for the main thread.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeRequestCallback))]
    private static void OnRequestCallback(string data, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        JSONNode json = JSON.Parse(data);
        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
        RequestCallback callback = (RequestCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(delegate
        {
            callback(json, error);
        });
    }
    [MonoPInvokeCallback(typeof(BridgeServerAuthCodeCallback))]
    private static void OnServerAuthCodeCallback(string serverClientId, IntPtr callbackPtr, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        // Wraps the native callback pointer in a managed RequestCallback so game code can reply
        // without handling pointers. A null error is replaced by one built from a zero pointer
        // before the reply goes to native.
        RequestCallback requestCallback = delegate(JSONNode json, NimbleBridge_Error error)
        {
            NimbleBridge_SocialConnectorGoogle_RequestCallback_Invoke(callbackPtr, json.ToString(), (object)error == null ? new NimbleBridge_Error(IntPtr.Zero) : error);
        };
        ServerAuthCodeCallback callback = (ServerAuthCodeCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(delegate
        {
            // The game callback runs on the main thread and receives the wrapper as its way to
            // reply.
            callback(serverClientId, requestCallback);
        });
    }

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_addStateChangedListener")]
    static extern IntPtr NimbleBridge_SocialConnectorGoogle_addStateChangedListener(NimbleBridge_SocialConnectorBase.BridgeStateChangedCallback callback, IntPtr callbackData);
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_removeStateChangedListener")]
    static extern void NimbleBridge_SocialConnectorGoogle_removeStateChangedListener(IntPtr listener);

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_connectBase")]
    static extern void NimbleBridge_SocialConnectorGoogle_connectBase(IntPtr parameters, string registrationSource, string authenticationSource);
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_disconnect")]
    static extern void NimbleBridge_SocialConnectorGoogle_disconnect();
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_getState")]
    static extern int NimbleBridge_SocialConnectorGoogle_getState();
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_getParameters")]
    static extern IntPtr NimbleBridge_SocialConnectorGoogle_getParameters();

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_connect")]
    static extern void NimbleBridge_SocialConnectorGoogle_connect(NimbleBridge_GoogleConnectorService.BridgeServerAuthCodeCallback callback, IntPtr callbackData);
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_SocialConnectorGoogle_connectWithSources")]
    static extern void NimbleBridge_SocialConnectorGoogle_connectWithSources(NimbleBridge_GoogleConnectorService.BridgeServerAuthCodeCallback callback, IntPtr callbackData, string registrationSource, string authenticationSource);
    [DllImport("NimbleCInterface", EntryPoint="NimbleBridge_SocialConnectorGoogle_requestServerAuthCode")]
    static extern void NimbleBridge_SocialConnectorGoogle_requestServerAuthCode(string serverClientId, NimbleBridge_GoogleConnectorService.BridgeRequestCallback callback, IntPtr callbackData);
    /// <summary>
    /// Delivers the game's reply to the native callback pointer received in
    /// OnServerAuthCodeCallback.
    /// </summary>
    [DllImport("NimbleCInterface", EntryPoint="NimbleBridge_SocialConnectorGoogle_RequestCallback_Invoke")]
    static extern void NimbleBridge_SocialConnectorGoogle_RequestCallback_Invoke(IntPtr wrapper, string data, NimbleBridge_Error error);
}
