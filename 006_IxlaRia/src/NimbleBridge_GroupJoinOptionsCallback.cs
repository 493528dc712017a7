/// <summary>
/// Receives a group's join options along with the group and an error; the options are four
/// independent boolean flags.
/// </summary>
public delegate void GroupJoinOptionsCallback(NimbleBridge_GroupsGroup group, NimbleBridge_GroupJoinOptions joinOptions, NimbleBridge_Error error);
public struct NimbleBridge_GroupJoinOptions {
  public bool isFreeJoin;
  public bool canInviteToJoin;
  public bool isPasswordProtected;
  public bool canUserRequestMembership;
}
