/*
 * Describes a group role through per-action limit names, the activities it permits and an
 * obsoleted flag. A sequential-layout header pairs a role count with a native pointer to the
 * roles.
 */
using System;
using System.Runtime.InteropServices;
public struct NimbleBridge_GroupsGroupRole
{
  public string maxICanBan;
  public string maxICanKick;
  public string maxICanPromote;
  public string maxICanDemote;
  public string name;
  public string[] activities;
  public bool obsoleted;
}
[StructLayout(LayoutKind.Sequential)]
public struct NimbleBridge_GroupsGroupRoleArray {
  public int size;
  public System.IntPtr roles;
}
