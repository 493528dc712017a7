/*
 * Exposes a native friends notification service to managed code: connecting, disconnecting, and
 * adding or removing listeners for friend notifications and disconnects. Each public call
 * registers the caller's delegate with NimbleBridge_CallbackHelper, which returns an IntPtr token.
 * That token goes to the native function together with one of the static trampolines. When native
 * code later calls a trampoline with the same token, it looks up the delegate, converts the native
 * arguments to managed types and queues the call on the main thread. The class itself holds no
 * state, and every operation goes straight to the native library.
 */
using System;
using System.Runtime.InteropServices;
using AOT;

public class NimbleBridge_FriendsNotificationService {
    /// <summary>
    /// The callbackDataPtr parameter is the token from MakeCallbackData, handed back unchanged so
    /// the static trampoline can find the managed delegate.
    /// </summary>
    private delegate void BridgeConnectCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeDisconnectedCallback(int disconnectedReason, IntPtr callbackDataPtr);
    private delegate void BridgeNotificationCallback(NativeNotification nativeNotification, IntPtr callbackDataPtr);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsNotificationService_connect")]
    private static extern void NimbleBridge_FriendsNotificationService_connect(BridgeConnectCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsNotificationService_disconnect")]
    private static extern void NimbleBridge_FriendsNotificationService_disconnect();

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsNotificationService_addFriendsNotificationListener")]
    private static extern IntPtr NimbleBridge_FriendsNotificationService_addFriendsNotificationListener(BridgeNotificationCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener")]
    private static extern void NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener(IntPtr listener);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsNotificationService_addFriendsDisconnectedListener")]
    private static extern IntPtr NimbleBridge_FriendsNotificationService_addFriendsDisconnectedListener(BridgeDisconnectedCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener")]
    private static extern void NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener(IntPtr listener);


    /// <summary>
    /// Holds the native handle returned by the add call so it can later be passed to the matching
    /// remove call. The constructor is internal, so callers cannot wrap an arbitrary pointer.
    /// </summary>
    public class NotificationListener {
        internal IntPtr listener;
        internal NotificationListener(IntPtr listener) {
            this.listener = listener;
        }
    }

    public class DisconnectedListener {
        internal IntPtr listener;
        internal DisconnectedListener(IntPtr listener) {
            this.listener = listener;
        }
    }

    /// <summary>
    /// Members are numbered from 0, and OnNotificationCallback casts the native int straight onto
    /// this enum without a range check, so the order must match the native numbering. For example,
    /// 2 becomes REJECT_FRIEND_INVITE, and 7 becomes an unnamed NotificationType value.
    /// </summary>
    public enum NotificationType {
        FRIEND_INVITE,
        ACCEPT_FRIEND_INVITE,
        REJECT_FRIEND_INVITE,
        REMOVE_FRIEND,
        UNDEFINED
    };

    public struct FriendsNotification {
        public string fromPersonaId;
        public string fromDisplayName;
        public NotificationType type;
    };

    /// <summary>
    /// This struct is received by value from native code, so its field order and types must match
    /// the native layout. The strings arrive as raw pointers.
    /// </summary>
    private struct NativeNotification {
        public IntPtr fromPersonaId;
        public IntPtr fromDisplayName;
        public int type;
    };

    public delegate void ConnectCallback(NimbleBridge_Error error);
    public delegate void NotificationCallback(FriendsNotification notification);
    public delegate void DisconnectedCallback(NimbleBridge_MessagingService.DisconnectionReason disconnectionReason);

    /// <summary>
    /// Native code calls this static, attribute-tagged method through a function pointer, possibly
    /// off the main thread. For that reason the user's ConnectCallback is queued onto the main
    /// thread instead of being invoked directly.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeConnectCallback))]
    private static void OnConnectCallback(IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
        ConnectCallback callback = (ConnectCallback) helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(()=>callback(error));
    }

    [MonoPInvokeCallback(typeof(BridgeNotificationCallback))]
    private static void OnNotificationCallback(NativeNotification nativeNotification, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        // Both strings are copied into managed strings before the main-thread hop, so the queued
        // closure holds only managed data and no native pointers.
        FriendsNotification notification = new FriendsNotification();
        notification.fromPersonaId = Marshal.PtrToStringAuto(nativeNotification.fromPersonaId);
        notification.fromDisplayName = Marshal.PtrToStringAuto(nativeNotification.fromDisplayName);
        notification.type = (NotificationType)nativeNotification.type;
        NotificationCallback callback = (NotificationCallback) helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(()=>callback(notification));
    }

    [MonoPInvokeCallback(typeof(BridgeDisconnectedCallback))]
    private static void OnDisconnectedCallback(int disconnectedReason, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        DisconnectedCallback callback = (DisconnectedCallback) helper.GetData(callbackDataPtr);
        // The raw reason is cast onto the messaging service's DisconnectionReason enum, so this
        // service shares that enum's numbering.
        helper.RunOnMainThread(()=>callback((NimbleBridge_MessagingService.DisconnectionReason)disconnectedReason));
    }

    /// <summary>
    /// The outcome is not returned. It arrives later as a NimbleBridge_Error through
    /// OnConnectCallback on the main thread.
    /// </summary>
    public void Connect(ConnectCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsNotificationService_connect(OnConnectCallback, callbackData);
    }

    public void Disconnect() {
        NimbleBridge_FriendsNotificationService_disconnect();
    }

    public NotificationListener AddFriendsNotificationListener(NotificationCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // The returned object wraps the native listener handle. Keep it, because it is the only
        // way to unregister this callback.
        return new NotificationListener(NimbleBridge_FriendsNotificationService_addFriendsNotificationListener(OnNotificationCallback, callbackData));
    }

    public void RemoveFriendsNotificationListener(NotificationListener listener) {
        NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener(listener.listener);
    }

    public DisconnectedListener AddFriendsDisconnectedListener(DisconnectedCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        return new DisconnectedListener(NimbleBridge_FriendsNotificationService_addFriendsDisconnectedListener(OnDisconnectedCallback, callbackData));
    }

    public void RemoveFriendsDisconnectedListener(DisconnectedListener listener) {
        NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener(listener.listener);
    }

    /// <summary>
    /// Each call builds a new instance. Since no instance fields exist, all instances drive the
    /// same native service.
    /// </summary>
    public static NimbleBridge_FriendsNotificationService GetComponent() {
        return new NimbleBridge_FriendsNotificationService();
    }

    private NimbleBridge_FriendsNotificationService() {}
}
