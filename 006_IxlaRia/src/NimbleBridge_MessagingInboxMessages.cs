/*
 * Inbox message in its native layout, with strings marshaled as ANSI, plus a header that pairs a
 * count with a pointer for arrays of these messages.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
public struct NimbleBridge_MessagingInboxMessage{
	public string messageId;
	public string senderId;
	public string recipientId;
	public string messageContent;
	public string type;
	public string version;
	public string senderDisplayName;
	/// <summary>
	/// Marshals the flag as one byte instead of the four-byte default for bool, so it fits a
	/// one-byte native field.
	/// </summary>
	[MarshalAs(UnmanagedType.I1)]
	public bool read;
};

[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingInboxMessageArray {
  public int Size;
  public System.IntPtr Messages;
}
