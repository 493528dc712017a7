/// <summary>
/// Reports a per-user group operation: the group, the user id and an error.
/// </summary>
public delegate void GroupUserCallback(NimbleBridge_GroupsGroup group, string userId, NimbleBridge_Error error);
