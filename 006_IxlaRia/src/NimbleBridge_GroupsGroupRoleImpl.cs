using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a group role: the activities are a native string array.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct NimbleBridge_GroupsGroupRoleImpl {
  /// <summary>
  /// Sequential layout: the fields must keep the native order, with the strings as ANSI pointers.
  /// </summary>
  public string maxICanBan;
  public string maxICanKick;
  public string maxICanPromote;
  public string maxICanDemote;
  public string name;
  public IntPtr activities;
  /// <summary>
  /// One byte, matching a native bool. The default bool marshaling is four bytes and would read the
  /// wrong size.
  /// </summary>
  [MarshalAs(UnmanagedType.U1)]
  public bool obsoleted;

  public NimbleBridge_GroupsGroupRole ToRole() {
    NimbleBridge_GroupsGroupRole role = new NimbleBridge_GroupsGroupRole();
    role.maxICanBan = maxICanBan;
    role.maxICanKick = maxICanKick;
    role.maxICanPromote = maxICanPromote;
    role.maxICanDemote = maxICanDemote;
    role.name = name;
    role.activities = MarshalUtility.ConvertPtrToArray(activities);
    role.obsoleted = obsoleted;
    return role;
  }
}
