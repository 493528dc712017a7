/// <summary>
/// Receives one page of a group's users, with its start index and count, plus an error.
/// </summary>
public delegate void GroupUserListCallback(NimbleBridge_GroupsGroup group, int startIndex, int count, NimbleBridge_GroupsGroupUser[] users, NimbleBridge_Error error);
