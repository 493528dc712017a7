/*
 * Native-interop layout of a byte buffer: a length followed by a pointer to the bytes.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_Data {
  public int length;
  public System.IntPtr bytes;
}
