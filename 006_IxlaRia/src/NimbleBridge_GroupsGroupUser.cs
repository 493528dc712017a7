using System.Runtime.InteropServices;

/// <summary>
/// One member of a group, as listed in a NimbleBridge_GroupsGroupUserArray.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct NimbleBridge_GroupsGroupUser {
  public string userId;
  public string role;
}
