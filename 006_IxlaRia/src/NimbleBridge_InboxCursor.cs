/*
 * Owns a native inbox cursor through SafeHandle, so the native dispose function runs once, when
 * the wrapper is disposed or finalized. Clone and GetValue pass the handle itself to native code.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_InboxCursor : SafeHandle
{

#region Externals

    [DllImport("NimbleCInterface")]
    private static extern void                      NimbleBridge_MessagingInboxCursor_Dispose (IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    private static extern NimbleBridge_InboxCursor  NimbleBridge_MessagingInboxCursor_clone(NimbleBridge_InboxCursor wrapper);

    [DllImport("NimbleCInterface")]
    private static extern String                    NimbleBridge_MessagingInboxCursor_getValue (NimbleBridge_InboxCursor wrapper);
#endregion

#region Constructors

	public NimbleBridge_InboxCursor (IntPtr handle) : base (IntPtr.Zero, true)
    {
        SetHandle (handle);
    }

#endregion

	public override bool IsInvalid
	{
		// A cursor built from a zero pointer counts as invalid, so ReleaseHandle is never called
		// for it.
		get { return IsClosed || handle == IntPtr.Zero; }
	}

	protected override bool ReleaseHandle ()
    {
        NimbleBridge_MessagingInboxCursor_Dispose (handle);
		return true;
	}

    public NimbleBridge_InboxCursor Clone()
    {
        // The marshaler wraps the returned pointer in a new cursor, which the caller must dispose
        // separately from this one.
        return NimbleBridge_MessagingInboxCursor_clone(this);
    }

    public String GetValue()
    {
        return NimbleBridge_MessagingInboxCursor_getValue(this);
    }

}
