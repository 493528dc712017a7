/*
 * Wraps a native messaging library through P/Invoke and turns its callbacks into managed
 * delegates. Each public call first registers the caller's delegate with
 * NimbleBridge_CallbackHelper.MakeCallbackData to get an opaque IntPtr. It then passes that
 * pointer, together with a static MonoPInvokeCallback trampoline, to the native function. When
 * native code calls the trampoline back, it converts native pointers into managed wrappers,
 * recovers the delegate with GetData, and hands the invocation to RunOnMainThread. Connect also
 * sends a struct of two function pointers for connection-error and disconnect notifications, which
 * share a single data pointer. Listener registrations return handle objects that must be passed
 * back to the matching Remove method.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using AOT;

public class NimbleBridge_MessagingService
{
    /// <summary>
    /// Managed copy of a native invitation, filled field by field in
    /// OnChatInvitationReceivedCallback before being handed to the user callback.
    /// </summary>
    public struct ChatInvitation
    {
        public NimbleBridge_MessagingChannel channel;
        public string fromUserId;
        public List<string> members;
    }

    public delegate void ConnectCallback(NimbleBridge_MessagingChannel[] channels,
                                         NimbleBridge_Error error);

    public delegate void GenericCallback(NimbleBridge_Error error);

    public delegate void ChatInvitationReceivedCallback(ChatInvitation invitation);

    public delegate void MessageReceivedCallback(NimbleBridge_MessagingMessage message);

    /// <summary>
    /// Opaque handle around the pointer returned by the native add function; its only use is to be
    /// passed back to RemoveChatInvitationReceivedListener. The constructor is internal, so callers
    /// cannot build one from an arbitrary pointer.
    /// </summary>
    public class ChatInvitationReceivedListener
    {
        internal IntPtr listener;

        internal ChatInvitationReceivedListener(IntPtr listener)
        {
            this.listener = listener;
        }
    }

    /// <summary>
    /// Same handle pattern as ChatInvitationReceivedListener, paired with
    /// RemoveMessageReceivedListener.
    /// </summary>
    public class MessageReceivedListener
    {
        internal IntPtr listener;

        internal MessageReceivedListener(IntPtr listener)
        {
            this.listener = listener;
        }
    }

    /// <summary>
    /// Values must match the integers native code passes to OnDisconnectedCallback. The cast there
    /// is unchecked, so an unlisted value such as 7 becomes an undefined enum value rather than an
    /// exception.
    /// </summary>
    public enum DisconnectionReason {
        EXPLICIT_DISCONNECT = 0,
        APP_SUSPENDED = 1,
        USER_ID_CHANGE = 2,
        CONNECTION_ERROR = 3
    };

    /// <summary>
    /// Type probes used by PtrToMessage, tried in the order chat, notification, custom.
    /// </summary>
    [DllImport("NimbleCInterface")]
    static extern bool NimbleBridge_ChatMessage_isChatMessage(IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    static extern bool NimbleBridge_NotificationMessage_isNotificationMessage(IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    static extern bool NimbleBridge_CustomMessage_isCustomMessage(IntPtr wrapper);

    /// <summary>
    /// The notification listener struct is passed by value, so native code receives a copy of its
    /// two function pointers and data pointer.
    /// </summary>
    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_MessagingService_connect(BridgeConnectCallback callback,
                                                             IntPtr callbackData,
                                                             BridgeMessagingNotificationListener listener);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_MessagingService_disconnect();
    

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_MessagingService_addChatInvitationReceivedListener(BridgeChatInvitationReceivedCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_MessagingService_removeChatInvitationReceivedListener(IntPtr listener);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_MessagingService_initiateChat(IntPtr userIds,
                                                                  BridgeGenericCallback callback,
                                                                  IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_MessagingService_addMessageReceivedListener(BridgeMessageReceivedCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_MessagingService_removeMessageReceivedListener(IntPtr listener);

    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_MessagingService_sendMessage(NimbleBridge_MessagingMessage message,
                                                                 BridgeGenericCallback callback,
                                                                 IntPtr callbackData);

    /// <summary>
    /// Native-side signatures of the trampolines below; in every one, the trailing callbackDataPtr
    /// is the value produced by MakeCallbackData for the matching request.
    /// </summary>
    private delegate void BridgeConnectCallback(NimbleBridge_MessagingChannelArray channelArray,
                                        IntPtr errorPtr,
                                        IntPtr callbackDataPtr);
    private delegate void BridgeGenericCallback(IntPtr errorPtr,
                                        IntPtr callbackDataPtr);
    private delegate void BridgeOnConnectionErrorCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeOnDisconnectedCallback(int reason, IntPtr callbackDataPtr);
    private delegate void BridgeChatInvitationReceivedCallback(NativeChatInvitation invitation, IntPtr callbackDataPtr);
    private delegate void BridgeMessageReceivedCallback(IntPtr messagePtr, IntPtr callbackDataPtr);

    /// <summary>
    /// Raw invitation as native code delivers it: a channel wrapper pointer, a string pointer for
    /// the sender, and a pointer to a string array of members.
    /// </summary>
    private struct NativeChatInvitation {
        public IntPtr channelWrapper;
        public IntPtr fromUserId;
        public IntPtr memberArray;
    }

    /// <summary>
    /// All native fields are converted to managed values before RunOnMainThread, so the queued
    /// lambda captures only the managed ChatInvitation and the delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeChatInvitationReceivedCallback))]
    private static void OnChatInvitationReceivedCallback(NativeChatInvitation nativeInvitation, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var invitation = new ChatInvitation();
        invitation.channel = new NimbleBridge_MessagingChannel(nativeInvitation.channelWrapper);
        invitation.fromUserId = Marshal.PtrToStringAuto(nativeInvitation.fromUserId);
        // MarshalUtility.ConvertPtrToArray turns the native member array into string[], which is
        // then copied into a fresh List so ChatInvitation.members is always non-null when this
        // step succeeds.
        string[] members = MarshalUtility.ConvertPtrToArray(nativeInvitation.memberArray);
        invitation.members = new List<string>();
        invitation.members.AddRange(members);
        // The cast assumes the data pointer was made from a ChatInvitationReceivedCallback, as in
        // AddChatInvitationReceivedListener; any other stored type throws InvalidCastException
        // here.
        var callback = (ChatInvitationReceivedCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(invitation);
        });
    }

    [MonoPInvokeCallback(typeof(BridgeMessageReceivedCallback))]
    private static void OnMessageReceivedCallback(IntPtr messagePtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        // PtrToMessage throws for an unrecognised message type, and that happens before the
        // callback is queued, so the user delegate is not invoked for such a message.
        var message = PtrToMessage(messagePtr);
        var callback = (MessageReceivedCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(message);
        });
    }

    [MonoPInvokeCallback(typeof(BridgeConnectCallback))]
    private static void OnConnectCallback(NimbleBridge_MessagingChannelArray channelArray,
                                          IntPtr errorPtr,
                                          IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        // Reads channelArray.Size pointers starting at channelArray.Channels; with Size 2, the
        // result is two channel wrappers in the same order native code listed them.
        var channelPtrArray = MarshalUtility.ConvertPtrToArray<IntPtr>(channelArray.Size, channelArray.Channels);
        var channels = new NimbleBridge_MessagingChannel[channelPtrArray.Length];
        for (int i = 0; i < channels.Length; i++) {
            channels[i] = new NimbleBridge_MessagingChannel(channelPtrArray[i]);
        }
        // The error is wrapped whatever errorPtr holds; how a zero pointer is interpreted is left
        // to NimbleBridge_Error.
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (ConnectCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(channels, error);
        });
    }

    /// <summary>
    /// Shared completion trampoline for both InitiateChat and SendMessage; it expects a
    /// GenericCallback behind the data pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeGenericCallback))]
    private static void OnGenericCallback(IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (GenericCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            callback(error);
        });
    }

    /// <summary>
    /// Reached through the onConnectionError function pointer in
    /// BridgeMessagingNotificationListener; its data pointer is the listenerData registered in
    /// Connect.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeOnConnectionErrorCallback))]
    private static void OnConnectionErrorCallback(IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var error = new NimbleBridge_Error(errorPtr);
        var listener = (NimbleBridge_MessagingNotificationListener)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            listener.OnConnectionError(error);
        });
    }

    /// <summary>
    /// Reached through onDisconnected; it uses the same listenerData as OnConnectionErrorCallback,
    /// so both notifications go to the single listener object given to Connect.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeOnDisconnectedCallback))]
    private static void OnDisconnectedCallback(int reason, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        var listener = (NimbleBridge_MessagingNotificationListener)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => {
            listener.OnDisconnect((DisconnectionReason)reason);
        });
    }

    /// <summary>
    /// Chooses the managed wrapper subclass by asking native code about the pointer; the first
    /// probe that returns true wins, and a pointer none of them accept throws a plain Exception. It
    /// is public, so other wrappers can use it outside the trampolines.
    /// </summary>
    public static NimbleBridge_MessagingMessage PtrToMessage(IntPtr ptr) {
        NimbleBridge_MessagingMessage message;
        if (NimbleBridge_ChatMessage_isChatMessage(ptr)) {
            message = new NimbleBridge_ChatMessage(ptr);
        }
        else if (NimbleBridge_NotificationMessage_isNotificationMessage(ptr)) {
            message = new NimbleBridge_NotificationMessage(ptr);
        }
        else if (NimbleBridge_CustomMessage_isCustomMessage(ptr)) {
            message = new NimbleBridge_CustomMessage(ptr);
        }
        else {
            throw new Exception("Got unknown message type");
        }
        return message;
    }

    /// <summary>
    /// The class has no instance fields, so every object GetComponent returns behaves identically;
    /// the constructor is private so GetComponent is the only way to obtain one.
    /// </summary>
    private NimbleBridge_MessagingService() { }

    public static NimbleBridge_MessagingService GetComponent() {
        return new NimbleBridge_MessagingService();
    }

    /// <summary>
    /// The returned handle carries only the native listener pointer; callbackData is handed to
    /// native code, which passes it back on each invitation.
    /// </summary>
    public ChatInvitationReceivedListener AddChatInvitationReceivedListener(ChatInvitationReceivedCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        IntPtr listener = NimbleBridge_MessagingService_addChatInvitationReceivedListener(
            OnChatInvitationReceivedCallback, callbackData);
        return new ChatInvitationReceivedListener(listener);
    }

    public void RemoveChatInvitationReceivedListener(ChatInvitationReceivedListener listener) {
        NimbleBridge_MessagingService_removeChatInvitationReceivedListener(listener.listener);
    }

    /// <summary>
    /// Mirrors AddChatInvitationReceivedListener, but native code calls OnMessageReceivedCallback,
    /// which wraps each message through PtrToMessage.
    /// </summary>
    public MessageReceivedListener AddMessageReceivedListener(MessageReceivedCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        IntPtr listener = NimbleBridge_MessagingService_addMessageReceivedListener(
            OnMessageReceivedCallback, callbackData);
        return new MessageReceivedListener(listener);
    }

    public void RemoveMessageReceivedListener(MessageReceivedListener listener) {
        NimbleBridge_MessagingService_removeMessageReceivedListener(listener.listener);
    }

    /// <summary>
    /// Sequential layout fixes the field order native code reads: connection-error function
    /// pointer, disconnect function pointer, then the shared data pointer. Reordering these fields
    /// changes which function native code calls.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct BridgeMessagingNotificationListener
    {
        public IntPtr onConnectionError;
        public IntPtr onDisconnected;

        public IntPtr data;

        /// <summary>
        /// Function pointers are taken for the static trampolines, while cbPtr is stored as the
        /// data value native code passes back to both of them.
        /// </summary>
        public BridgeMessagingNotificationListener(IntPtr cbPtr) {
            onConnectionError = Marshal.GetFunctionPointerForDelegate<BridgeOnConnectionErrorCallback>(OnConnectionErrorCallback);
            onDisconnected = Marshal.GetFunctionPointerForDelegate<BridgeOnDisconnectedCallback>(OnDisconnectedCallback);
            data = cbPtr;
        }
    }

    /// <summary>
    /// Two separate registrations are made: callbackData goes only to OnConnectCallback for the
    /// one-off connect result, while listenerData goes to both notification trampolines through the
    /// listener struct.
    /// </summary>
    public void Connect(ConnectCallback callback,
                        NimbleBridge_MessagingNotificationListener listener)
    {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        IntPtr callbackData = helper.MakeCallbackData(callback);
        IntPtr listenerData = helper.MakeCallbackData(listener);
        BridgeMessagingNotificationListener cListener = new BridgeMessagingNotificationListener(listenerData);
        NimbleBridge_MessagingService_connect(
            OnConnectCallback,
            callbackData,
            cListener);
    }

    public void Disconnect()
    {
        NimbleBridge_MessagingService_disconnect();
    }

    /// <summary>
    /// The user ids are converted to a native string array with MarshalUtility.ConvertArrayToPtr;
    /// completion arrives through OnGenericCallback.
    /// </summary>
    public void InitiateChat(List<string> userIds, GenericCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        IntPtr userIdsArray = MarshalUtility.ConvertArrayToPtr(userIds);
        NimbleBridge_MessagingService_initiateChat(userIdsArray,
                                                   OnGenericCallback,
                                                   callbackData);
    }

    /// <summary>
    /// The message wrapper object is passed directly to the native function, so how it reaches
    /// native code depends on the marshalling of NimbleBridge_MessagingMessage.
    /// </summary>
    public void SendMessage(NimbleBridge_MessagingMessage message, GenericCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_MessagingService_sendMessage(message,
                                                  OnGenericCallback,
                                                  callbackData);
    }
}
