using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a broadcast message: the events come as a count-and-pointer array.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct NimbleBridge_MessagingBroadcastMessageImpl
{
	/// <summary>
	/// Field order and types must match the native struct; created and updated are 64-bit.
	/// </summary>
	public string broadcastId;
	public string senderId;
	public string status;
	public NimbleBridge_MessagingBroadcastEventArray events;
	public long created;
	public long updated;

	public NimbleBridge_MessagingBroadcastMessage ToMessage()
	{
		NimbleBridge_MessagingBroadcastMessage message = new NimbleBridge_MessagingBroadcastMessage();
		message.broadcastId = broadcastId;
		message.senderId = senderId;
		message.status = status;
		// Size entries are read from the Events pointer into a managed array.
		message.events = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingBroadcastEvent>(events.Size, events.Events);
		message.created = created;
		message.updated = updated;
		return message;
	}
};
