using System;
using System.Runtime.InteropServices;
using AOT;

/// <summary>
/// The friends list of the signed-in persona: paged friend and inbound-invitation lists, and the
/// invitation and removal requests. Results come back on the main thread.
/// </summary>
public class NimbleBridge_FriendsService {
    /// <summary>
    /// Native-facing signatures: parameter order and types must match the native callbacks. Each
    /// one carries back the callbackData pointer given to the request.
    /// </summary>
    private delegate void BridgeErrorCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeCheckFriendshipCallback(bool isFriend, IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void BridgeUserListCallback(int startIndex, int count, int totalCount, NimbleBridge_FriendsUserArray users, IntPtr errorPtr, IntPtr callbackDataPtr);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_sendInvitation(string userId, BridgeErrorCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_acceptInvitation(string userId, BridgeErrorCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_declineInvitation(string userId, BridgeErrorCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_deleteFriend(string userId, BridgeErrorCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_checkFriendship(string userId, BridgeCheckFriendshipCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_fetchFriendList(int startIndex, int count, BridgeUserListCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsService_fetchInboundInvitations(int startIndex, int count, BridgeUserListCallback callback, IntPtr callbackData);

    public delegate void ErrorCallback(NimbleBridge_Error error);
    public delegate void CheckFriendshipCallback(bool isFriend, NimbleBridge_Error error);
    public delegate void UserListCallback(int startIndex, int count, int totalCount, NimbleBridge_FriendsUser[] users, NimbleBridge_Error error);

    /// <summary>
    /// Static and marked MonoPInvokeCallback so AOT builds can hand it to native code. It may run
    /// off the main thread, which is why the result goes through RunOnMainThread.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeErrorCallback))]
    private static void OnErrorCallback(IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        // The error is wrapped before the hop, so the lambda captures a managed wrapper and not
        // the raw pointer.
        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
        // This is the delegate stored by MakeCallbackData. The cast must match the type the
        // request stored, here ErrorCallback, or it throws.
        ErrorCallback callback = (ErrorCallback) helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(()=>callback(error));
    }

    [MonoPInvokeCallback(typeof(BridgeCheckFriendshipCallback))]
    private static void OnCheckFriendshipCallback(bool isFriend, IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
        CheckFriendshipCallback callback = (CheckFriendshipCallback) helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(()=>callback(isFriend, error));
    }

    /// <summary>
    /// The user handles are wrapped while the native array is still valid; each wrapper then owns
    /// its handle.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeUserListCallback))]
    private static void OnUserListCallback(int startIndex, int count, int totalCount, NimbleBridge_FriendsUserArray userArray, IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        // One wrapper per native user pointer, built here on the calling thread and not inside the
        // lambda.
        IntPtr[] userPtrs = MarshalUtility.ConvertPtrToArray<IntPtr>(userArray.size, userArray.users);
        NimbleBridge_FriendsUser[] users = new NimbleBridge_FriendsUser[userPtrs.Length];
        for (int i = 0; i < users.Length; i++) {
            users[i] = new NimbleBridge_FriendsUser(userPtrs[i]);
        }
        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
        UserListCallback callback = (UserListCallback) helper.GetData(callbackDataPtr);
        // The paging values pass through unchanged. When startIndex + count reaches totalCount, as
        // with 40 + 5 against 45, no page follows.
        helper.RunOnMainThread(()=>callback(startIndex, count, totalCount, users, error));
    }

    public void SendInvitation(string userId, ErrorCallback callback) {
        // Only the pointer crosses to native code. The helper keeps the delegate until a callback
        // looks it up.
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_sendInvitation(userId, OnErrorCallback, callbackData);
    }

    public void AcceptInvitation(string userId, ErrorCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_acceptInvitation(userId, OnErrorCallback, callbackData);
    }

    public void DeclineInvitation(string userId, ErrorCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_declineInvitation(userId, OnErrorCallback, callbackData);
    }

    public void DeleteFriend(string userId, ErrorCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_deleteFriend(userId, OnErrorCallback, callbackData);
    }

    public void CheckFriendship(string userId, CheckFriendshipCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_checkFriendship(userId, OnCheckFriendshipCallback, callbackData);
    }

    /// <summary>
    /// Friends from startIndex, at most count of them, each with its display name.
    /// </summary>
    public void FetchFriendList(int startIndex, int count, UserListCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_fetchFriendList(startIndex, count, OnUserListCallback, callbackData);
    }

    /// <summary>
    /// Same paging and same OnUserListCallback as FetchFriendList; only the native list differs.
    /// </summary>
    public void FetchInboundInvitations(int startIndex, int count, UserListCallback callback) {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_FriendsService_fetchInboundInvitations(startIndex, count, OnUserListCallback, callbackData);
    }

    /// <summary>
    /// A new instance on every call. The class holds no state, so instances are interchangeable.
    /// </summary>
    public static NimbleBridge_FriendsService GetComponent() {
        return new NimbleBridge_FriendsService();
    }

    /// <summary>
    /// Private so that instances come only from GetComponent.
    /// </summary>
    private NimbleBridge_FriendsService() {}
}
