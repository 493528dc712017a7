/// <summary>
/// Receives a group's join URL together with the group and an error.
/// </summary>
public delegate void GroupJoinURLCallback(NimbleBridge_GroupsGroup group, string url, NimbleBridge_Error error);
