/*
 * Native-layout map in which one shared length covers two parallel pointers, one to the keys and
 * one to the values.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_Map {
  public int length;
  public System.IntPtr keys;
  public System.IntPtr values;
}
