/*
 * Persona record marshaled from native code with ANSI strings, and with its dates kept as strings.
 * A sequential header pairs a count with a pointer to personas, and its native memory is released
 * through an imported dispose call.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct NimbleBridge_NexusPersona {
  public string personaId;
  public string pidId;
  public string name;
  public string displayName;
  public string namespaceName;
  /// <summary>
  /// With no MarshalAs attribute, this bool marshals as a four-byte value, unlike the one-byte read
  /// flag on inbox messages.
  /// </summary>
  public bool isVisible;
  public string status;
  public string statusReasonCode;
  public string privacyLevel;
  public string dateCreated;
  public string lastAuthenticated;
}
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_NexusPersonaArray {
  public int Size;
  public System.IntPtr Personas;

  /// <summary>
  /// The header is passed by value, so native code gets the same count and pointer to release.
  /// </summary>
  [DllImport("NimbleCInterface")]
  internal static extern void NimbleBridge_NexusPersonaArray_Dispose(NimbleBridge_NexusPersonaArray personas);
}
