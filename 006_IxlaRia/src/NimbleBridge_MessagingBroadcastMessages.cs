/*
 * Managed mirrors of broadcast messages for native interop. Each message carries ids, a status,
 * created and updated timestamps and a list of timestamped events. Two sequential headers each
 * pair a count with a pointer to messages or events.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// With the ANSI character set, the string fields marshal as single-byte character pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct NimbleBridge_MessagingBroadcastEvent
{
	public string type;
	public long timestamp;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct NimbleBridge_MessagingBroadcastMessage
{
	public string broadcastId;
	public string senderId;
	public string status;
	public NimbleBridge_MessagingBroadcastEvent[] events;
	public long created;
	public long updated;
};


// Managed representation of the structure used to return an array of broadcast message structures.
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingBroadcastMessageArray {
  public int Size;
  public System.IntPtr Messages;
}
[StructLayout(LayoutKind.Sequential)]
public struct NimbleBridge_MessagingBroadcastEventArray {
  public int Size;
  public System.IntPtr Events;
}
