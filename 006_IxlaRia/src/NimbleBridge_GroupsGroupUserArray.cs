/*
 * Native-layout header for a group's user list: a count and a pointer.
 */
using System;
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_GroupsGroupUserArray {
  public int size;
  public System.IntPtr users;
}
