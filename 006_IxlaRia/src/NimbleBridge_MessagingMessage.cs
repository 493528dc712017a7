/*
 * Base SafeHandle for native messaging messages. It owns the native pointer, frees it once through
 * the native dispose function when released, and reads each property by passing itself to a native
 * getter. The constructor is protected, so instances come only from derived classes.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_MessagingMessage : SafeHandle
{
#region Externals

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MessagingMessage_Dispose (IntPtr wrapper);

    [DllImport("NimbleCInterface")]
    private static extern Int32 NimbleBridge_MessagingMessage_getType (NimbleBridge_MessagingMessage wrapper);

    [DllImport("NimbleCInterface")]
    private static extern String NimbleBridge_MessagingMessage_getMessageId (NimbleBridge_MessagingMessage wrapper);

    [DllImport("NimbleCInterface")]
    private static extern String NimbleBridge_MessagingMessage_getAuthorUserId (NimbleBridge_MessagingMessage wrapper);

    [DllImport("NimbleCInterface")]
    private static extern String NimbleBridge_MessagingMessage_getAuthorDisplayName (NimbleBridge_MessagingMessage wrapper);

    [DllImport("NimbleCInterface")]
    private static extern Int64 NimbleBridge_MessagingMessage_getTimestamp (NimbleBridge_MessagingMessage wrapper);
#endregion

#region Constructors
    protected NimbleBridge_MessagingMessage (IntPtr handle) : base (IntPtr.Zero, true) 
    { 
        SetHandle (handle); 
    }

#endregion

	public override bool IsInvalid
	{
		get { return IsClosed || handle == IntPtr.Zero; }
	}

	protected override bool ReleaseHandle () 
	{
		NimbleBridge_MessagingMessage_Dispose (handle);
		// This returns true whatever the native call does, so the handle is always reported as
		// released.
		return true; 
	}

    public NimbleBridge_MessageType GetMessageType()
    {
        // The native Int32 is cast to NimbleBridge_MessageType without a range check, so an
        // unknown code passes through as an unnamed value.
        return (NimbleBridge_MessageType)NimbleBridge_MessagingMessage_getType (this);
    }

    public String GetMessageId()
    {
        return NimbleBridge_MessagingMessage_getMessageId(this);
    }

    public String GetAuthorUserId()
    { 
        return NimbleBridge_MessagingMessage_getAuthorUserId(this);
    }

    public String GetAuthorDisplayName()
    {
        return NimbleBridge_MessagingMessage_getAuthorDisplayName(this);
    }

    public Int64 GetTimestamp()
    {
        return NimbleBridge_MessagingMessage_getTimestamp(this);
    }
}
