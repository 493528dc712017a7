/// <summary>
/// Receives a group's default role name, its list of roles and an error.
/// </summary>
public delegate void GroupRolesCallback(NimbleBridge_GroupsGroup group, string defaultRole, NimbleBridge_GroupsGroupRole[] roles, NimbleBridge_Error error);
