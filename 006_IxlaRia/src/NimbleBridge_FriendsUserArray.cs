using System;
using System.Runtime.InteropServices;
/// <summary>
/// size counts the native friends-user handles that users points to. Each handle passes to a
/// NimbleBridge_FriendsUser, which disposes it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_FriendsUserArray {
  public int size;
  public System.IntPtr users;
}
