/*
 * Wraps a native messaging channel handle and exposes its queries and asynchronous operations.
 * Property getters and GetMutedUsers call the native library synchronously with the stored handle.
 * Each asynchronous method registers the caller's delegate with NimbleBridge_CallbackHelper and
 * passes the returned handle plus a static trampoline to the native call. The trampoline later
 * recovers the delegate with GetData, converts native pointers into managed objects and hands the
 * user callback to RunOnMainThread. Subscribe also passes a listener struct whose function pointer
 * delivers incoming messages the same way.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using Debug = UnityEngine.Debug;

public class NimbleBridge_MessagingChannel
{
    /// <summary>
    /// Native channel handle used by every extern call; the finalizer disposes it and then sets it
    /// to IntPtr.Zero.
    /// </summary>
    internal IntPtr wrapper;

    [DllImport("NimbleCInterface")]
    internal static extern void NimbleBridge_MessagingChannel_dispose(IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    internal static extern string NimbleBridge_MessagingChannel_getName (IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    internal static extern string NimbleBridge_MessagingChannel_getId (IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    internal static extern int NimbleBridge_MessagingChannel_getType (IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_leave(IntPtr wrapper, BridgeChannelCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_fetchMessageHistory(IntPtr channel, int count, BridgeFetchMessagesCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_fetchMessageHistoryWithTimestamp(IntPtr channel, int count, long timestamp, BridgeFetchMessagesCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_sendMessage(IntPtr channel, NimbleBridge_MessagingMessage message, BridgeSendMessageCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_subscribe(IntPtr channel, BridgeChannelCallback callback, IntPtr callbackData, BridgeChannelListener listener);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_unsubscribe(IntPtr channel, BridgeChannelCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_muteUser(IntPtr channel, string userID, BridgeMuteUserCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_unmuteUser(IntPtr channel, string userID, BridgeMuteUserCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MessagingChannel_getMutedUsers(IntPtr channel);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingChannel_fetchMembers(IntPtr channel, BridgeFetchMembersCallback callback, IntPtr callbackData);

    /// <summary>
    /// Signatures the native library calls back with; callbackDataPtr is the handle that was passed
    /// in as callbackData, and the other pointers are converted in the matching On...Callback
    /// method.
    /// </summary>
    private delegate void BridgeChannelCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeFetchMembersCallback(IntPtr channelPtr, IntPtr membersPtr, IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeFetchMessagesCallback(IntPtr channelPtr, IntPtr messageArray, IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeMessageReceivedCallback(IntPtr channelPtr, IntPtr messagePtr, IntPtr callbackDataPtr);
    private delegate void BridgeMuteUserCallback(IntPtr channelPtr, string userId, IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeSendMessageCallback(IntPtr channelPtr, IntPtr messagePtr, IntPtr errorPtr, IntPtr callbackDataPtr);

    /// <summary>
    /// The finalizer disposes any non-zero handle stored here, so each instance takes
    /// responsibility for releasing it; the trampolines also build instances from channelPtr
    /// through this constructor.
    /// </summary>
    internal NimbleBridge_MessagingChannel(IntPtr wrapper)
    {
        this.wrapper = wrapper;
    }

    #region callbacks

    /// <summary>
    /// Static and marked MonoPInvokeCallback so native code can call it under AOT compilation;
    /// Leave, Subscribe and Unsubscribe all share it, and it casts the stored data to
    /// ChannelCallback, so their callbackData must come from that delegate type.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeChannelCallback))]
    private static void OnChannelCallback(IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (ChannelCallback) helper.GetData(callbackDataPtr);

        // The error is wrapped on the calling thread, while the user callback goes through
        // RunOnMainThread; the lambda captures the values already converted above.
        helper.RunOnMainThread(() => { callback(error); });
    }

    [MonoPInvokeCallback(typeof(BridgeFetchMessagesCallback))]
    private static void OnFetchMessagesCallback(IntPtr channelPtr, IntPtr messageArray, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var channel = new NimbleBridge_MessagingChannel(channelPtr);
        // Each element pointer becomes a message through the same PtrToMessage converter used for
        // single messages in the send and receive callbacks.
        var messages = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingMessage>(messageArray, NimbleBridge_MessagingService.PtrToMessage);
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (FetchMessagesCallback) helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => { callback(channel, messages, error); });
    }

    [MonoPInvokeCallback(typeof(BridgeMuteUserCallback))]
    private static void OnMuteUserCallback(IntPtr channelPtr, string userId, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var channel = new NimbleBridge_MessagingChannel(channelPtr);
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (MuteUserCallback) helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => { callback(channel, userId, error); });
    }

    [MonoPInvokeCallback(typeof(BridgeSendMessageCallback))]
    private static void OnSendMessageCallback(IntPtr channelPtr, IntPtr messagePtr, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var channel = new NimbleBridge_MessagingChannel(channelPtr);
        var message = NimbleBridge_MessagingService.PtrToMessage(messagePtr);
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (SendMessageCallback) helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => { callback(channel, message, error); });
    }

    [MonoPInvokeCallback(typeof(BridgeFetchMembersCallback))]
    private static void OnFetchMembersCallback(IntPtr channelPtr, IntPtr membersPtr, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var channel = new NimbleBridge_MessagingChannel(channelPtr);
        // The non-generic overload yields a string array, which matches the member identifiers
        // FetchMembersCallback expects.
        var members = MarshalUtility.ConvertPtrToArray(membersPtr);
        var error = new NimbleBridge_Error(errorPtr);
        var callback = (FetchMembersCallback) helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => { callback(channel, members, error); });
    }

    #endregion

    /// <summary>
    /// Runs when the garbage collector finalizes the object; the zero check and the reset keep
    /// dispose from being called twice on this instance.
    /// </summary>
    ~NimbleBridge_MessagingChannel()
    {
        if (wrapper != IntPtr.Zero)
        {
            NimbleBridge_MessagingChannel_dispose(wrapper);
            wrapper = IntPtr.Zero;
        }
    }

    public string Name
    {
        get { return NimbleBridge_MessagingChannel_getName(wrapper); }
    }
    
    public string ChannelId
    {
        get { return NimbleBridge_MessagingChannel_getId(wrapper); }
    }

    public NimbleBridge_MessagingChannelType Type
    {
        // Plain integer cast, so a native value outside NimbleBridge_MessagingChannelType still
        // converts without error and yields an unnamed enum value.
        get { return (NimbleBridge_MessagingChannelType)NimbleBridge_MessagingChannel_getType(wrapper); }
    }

    public delegate void ChannelCallback(NimbleBridge_Error error);

    [MonoPInvokeCallback(typeof(BridgeMessageReceivedCallback))]
    private static void OnMessageReceivedCallback(IntPtr channelPtr, IntPtr messagePtr, IntPtr callbackDataPtr)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var channel = new NimbleBridge_MessagingChannel(channelPtr);
        var message = NimbleBridge_MessagingService.PtrToMessage(messagePtr);
        // The data here is the listener registered by the BridgeChannelListener constructor, not a
        // ChannelCallback.
        var listener = (NimbleBridge_MessagingChannelListener)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => { listener.OnMessageReceived(channel, message); });
    }

    public void Leave(ChannelCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // The callbackData handle returns as callbackDataPtr in OnChannelCallback, which looks the
        // delegate up again to report the result.
        NimbleBridge_MessagingChannel_leave(wrapper, OnChannelCallback, callbackData);
    }

    public delegate void FetchMessagesCallback(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage[] messages, NimbleBridge_Error error);

    public void FetchMessageHistory(int count, FetchMessagesCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_MessagingChannel_fetchMessageHistory(wrapper, count, OnFetchMessagesCallback, callbackData);
    }

    /// <summary>
    /// Same as the count-only overload but calls the timestamp variant, with the timestamp passed
    /// through unchanged; both complete through OnFetchMessagesCallback.
    /// </summary>
    public void FetchMessageHistory(int count, long timestamp, FetchMessagesCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_MessagingChannel_fetchMessageHistoryWithTimestamp(wrapper, count, timestamp, OnFetchMessagesCallback, callbackData);
    }

    public delegate void SendMessageCallback(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message, NimbleBridge_Error error);

    public void SendMessage(NimbleBridge_MessagingMessage message, SendMessageCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // The message is marshaled as the extern signature declares; the result arrives as a new
        // message pointer that OnSendMessageCallback converts.
        NimbleBridge_MessagingChannel_sendMessage(wrapper, message, OnSendMessageCallback, callbackData);
    }

    /// <summary>
    /// Passed by value to the native subscribe call: onMessageReceived points to
    /// OnMessageReceivedCallback, and data is the listener's handle, which comes back as
    /// callbackDataPtr with each received message.
    /// </summary>
    private struct BridgeChannelListener
    {
        public IntPtr onMessageReceived;
        public IntPtr data;

        public BridgeChannelListener(NimbleBridge_MessagingChannelListener listener)
        {
            // The static method is turned into a raw function pointer so it can sit in a struct
            // field instead of being passed as a delegate parameter.
            onMessageReceived = Marshal.GetFunctionPointerForDelegate<BridgeMessageReceivedCallback>(OnMessageReceivedCallback);
            data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(listener);
        }
    }

    public void Subscribe(ChannelCallback callback, NimbleBridge_MessagingChannelListener listener)
    {
        var helper = NimbleBridge_CallbackHelper.Get();
        var callbackData = helper.MakeCallbackData(callback);
        // Two separate handles are made here: one for the completion callback, and one inside the
        // struct for the listener that receives messages afterwards.
        var listenerStruct = new BridgeChannelListener(listener);
        NimbleBridge_MessagingChannel_subscribe(wrapper, OnChannelCallback, callbackData, listenerStruct);
    }

    public void Unsubscribe(ChannelCallback callback)
    {
        // Makes a fresh handle for this callback; completion comes through OnChannelCallback, as
        // it does for Leave.
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_MessagingChannel_unsubscribe(wrapper, OnChannelCallback, callbackData);
    }

    public delegate void MuteUserCallback(NimbleBridge_MessagingChannel channel, string userId, NimbleBridge_Error error);

    public void MuteUser(string userId, MuteUserCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // Mute and unmute share OnMuteUserCallback, which gets the channel pointer and the user id
        // string back from the native side.
        NimbleBridge_MessagingChannel_muteUser(wrapper, userId, OnMuteUserCallback, callbackData);
    }

    public void UnMuteUser(string userId, MuteUserCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_MessagingChannel_unmuteUser(wrapper, userId, OnMuteUserCallback, callbackData);
    }

    public string[] GetMutedUsers()
    {
        // Synchronous, unlike FetchMembers: the native call returns the pointer directly, and
        // ConvertPtrToArray turns it into a string array.
        var members = NimbleBridge_MessagingChannel_getMutedUsers(wrapper);
        return MarshalUtility.ConvertPtrToArray(members);
    }

    public delegate void FetchMembersCallback(NimbleBridge_MessagingChannel channel, string[] members, NimbleBridge_Error error);

    public void FetchMembers(FetchMembersCallback callback)
    {
        var callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_MessagingChannel_fetchMembers(wrapper, OnFetchMembersCallback, callbackData);
    }
}
