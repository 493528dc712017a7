/*
 * Channel messaging: a listener is told of each message along with its channel, a channel is
 * either GROUP or INVITE, and a native array header of channels is freed through an imported call.
 */
using System;
using System.Runtime.InteropServices;

public interface NimbleBridge_MessagingChannelListener {
  void OnMessageReceived(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message);
}
public enum NimbleBridge_MessagingChannelType {
  GROUP,
  INVITE
}
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingChannelArray {
  public int Size;
  public System.IntPtr Channels;

  /// <summary>
  /// The header is passed by value, so native code receives the same count and pointer to release.
  /// </summary>
  [DllImport("NimbleCInterface")]
  internal static extern void NimbleBridge_MessagingChannelArray_Dispose(NimbleBridge_MessagingChannelArray channels);
}
