/*
 * Wraps a native friends user object in a SafeHandle, so the native dispose function runs when the
 * handle is released. UserId and DisplayName are read from native code on every access.
 */
using System;
using System.Runtime.InteropServices;
using AOT;

public class NimbleBridge_FriendsUser : SafeHandle {

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsUser_dispose")]
    private static extern void NimbleBridge_FriendsUser_dispose(IntPtr wrapper);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsUser_getUserId")]
    private static extern string NimbleBridge_FriendsUser_getUserId(NimbleBridge_FriendsUser wrapper);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_FriendsUser_getDisplayName")]
    private static extern string NimbleBridge_FriendsUser_getDisplayName(NimbleBridge_FriendsUser wrapper);

    /// <summary>
    /// The base call starts the handle at zero with ownership, then SetHandle stores the pointer so
    /// ReleaseHandle will dispose it.
    /// </summary>
    internal NimbleBridge_FriendsUser (IntPtr handle) : base (IntPtr.Zero, true) {
        SetHandle (handle);
    }

    public override bool IsInvalid {
        get { return IsClosed || (handle == IntPtr.Zero); }
    }

    /// <summary>
    /// SafeHandle invokes this at most once, and only for a valid handle, so dispose is never
    /// called for a zero pointer.
    /// </summary>
    protected override bool ReleaseHandle () {
        NimbleBridge_FriendsUser_dispose (handle);
        return true;
    }

    /// <summary>
    /// Passing this wrapper lets the marshaler supply the handle and keep it alive for the duration
    /// of the call.
    /// </summary>
    public string UserId {
        get {
            return NimbleBridge_FriendsUser_getUserId (this);
        }
    }

    public string DisplayName {
        get {
            return NimbleBridge_FriendsUser_getDisplayName (this);
        }
    }
}
