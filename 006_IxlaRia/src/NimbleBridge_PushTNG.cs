using System;
using System.Runtime.InteropServices;
using AOT;

/// <summary>
/// Push notifications: registering this device for the player (or telling the service the player
/// turned them off). The outcome comes back through the delegates on the main thread.
/// </summary>
public class NimbleBridge_PushTNG
{
    /// <summary>
    /// StartDisabled passes these as int, so the values must equal the native reasons.
    /// </summary>
    public enum DisabledReason {
        USER_DISABLED = 0,
        UNDERAGE = 1,
        NOT_AVAILABLE = 2
    };

    public delegate void OnRegistrationSuccessDelegate(int statusCode, string response);
    public delegate void OnConnectionErrorDelegate(int statusCode, string error);
    public delegate void OnTrackingSuccessDelegate(int statusCode, string response);
    public delegate void OnGetInAppSuccessDelegate(int statusCode, string response);

    /// <summary>
    /// The response is marshaled into a managed string before the handler queues it.
    /// </summary>
    private delegate void BridgeResponseCallback(int statusCode, string response, IntPtr callbackDataPtr);

    /// <summary>
    /// The four callbacks in native order, passed by value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct BridgePushCallbacks
    {
        /// <summary>
        /// The fields follow the native order. data is shared by all four callbacks and comes back
        /// as callbackDataPtr.
        /// </summary>
        public IntPtr onRegistrationSuccess;
        public IntPtr onConnectionError;
        public IntPtr onTrackingSuccess;
        public IntPtr onGetInAppSuccess;
        public IntPtr data;
    }

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_PushTNG_start(string userAlias, double dateOfBirth, bool sandbox, BridgePushCallbacks callbacks);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_PushTNG_startDisabled(string userAlias, double dateOfBirth, int reason, bool sandbox, BridgePushCallbacks callbacks);

    private class Delegates
    {
        public OnRegistrationSuccessDelegate registrationSuccess;
        public OnConnectionErrorDelegate connectionError;
        public OnTrackingSuccessDelegate trackingSuccess;
        public OnGetInAppSuccessDelegate getInAppSuccess;
    }

    [MonoPInvokeCallback(typeof(BridgeResponseCallback))]
    private static void OnRegistrationSuccess(int statusCode, string response, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        Delegates delegates = (Delegates)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => delegates.registrationSuccess(statusCode, response));
    }

    [MonoPInvokeCallback(typeof(BridgeResponseCallback))]
    private static void OnConnectionError(int statusCode, string response, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        Delegates delegates = (Delegates)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => delegates.connectionError(statusCode, response));
    }

    [MonoPInvokeCallback(typeof(BridgeResponseCallback))]
    private static void OnTrackingSuccess(int statusCode, string response, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        Delegates delegates = (Delegates)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => delegates.trackingSuccess(statusCode, response));
    }

    [MonoPInvokeCallback(typeof(BridgeResponseCallback))]
    private static void OnGetInAppSuccess(int statusCode, string response, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        Delegates delegates = (Delegates)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => delegates.getInAppSuccess(statusCode, response));
    }

    private NimbleBridge_PushTNG() {}

    public static NimbleBridge_PushTNG GetComponent() {
        return new NimbleBridge_PushTNG();
    }

    private static BridgePushCallbacks MakeCallbacks(OnRegistrationSuccessDelegate registrationSuccess, OnConnectionErrorDelegate connectionError,
                                                     OnTrackingSuccessDelegate trackingSuccess, OnGetInAppSuccessDelegate getInAppSuccess) {
        // Null handlers become no-ops, so the native handlers can call them without null checks.
        Delegates delegates = new Delegates {
            registrationSuccess = registrationSuccess ?? delegate { },
            connectionError = connectionError ?? delegate { },
            trackingSuccess = trackingSuccess ?? delegate { },
            getInAppSuccess = getInAppSuccess ?? delegate { }
        };
        BridgePushCallbacks callbacks = new BridgePushCallbacks();
        // The struct holds raw pointers, so the delegates are turned into function pointers here.
        // The targets are static and marked MonoPInvokeCallback for AOT.
        callbacks.onRegistrationSuccess = Marshal.GetFunctionPointerForDelegate<BridgeResponseCallback>(OnRegistrationSuccess);
        callbacks.onConnectionError = Marshal.GetFunctionPointerForDelegate<BridgeResponseCallback>(OnConnectionError);
        callbacks.onTrackingSuccess = Marshal.GetFunctionPointerForDelegate<BridgeResponseCallback>(OnTrackingSuccess);
        callbacks.onGetInAppSuccess = Marshal.GetFunctionPointerForDelegate<BridgeResponseCallback>(OnGetInAppSuccess);
        // One entry per Start or StartDisabled call, shared by all four callbacks.
        callbacks.data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(delegates);
        return callbacks;
    }

    public void Start(string userAlias, double dateOfBirth, bool sandbox,
                      OnRegistrationSuccessDelegate registrationSuccess, OnConnectionErrorDelegate connectionError,
                      OnTrackingSuccessDelegate trackingSuccess, OnGetInAppSuccessDelegate getInAppSuccess) {
        NimbleBridge_PushTNG_start(userAlias, dateOfBirth, sandbox, MakeCallbacks(registrationSuccess, connectionError, trackingSuccess, getInAppSuccess));
    }

    public void StartDisabled(string userAlias, double dateOfBirth, DisabledReason reason, bool sandbox,
                              OnRegistrationSuccessDelegate registrationSuccess, OnConnectionErrorDelegate connectionError,
                              OnTrackingSuccessDelegate trackingSuccess, OnGetInAppSuccessDelegate getInAppSuccess) {
        // Cast to the native reason integer, matching the DisabledReason values.
        NimbleBridge_PushTNG_startDisabled(userAlias, dateOfBirth, (int)reason, sandbox, MakeCallbacks(registrationSuccess, connectionError, trackingSuccess, getInAppSuccess));
    }
}
