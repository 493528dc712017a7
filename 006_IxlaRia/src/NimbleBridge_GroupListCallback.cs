/// <summary>
/// Receives one page of groups, with its start index and count, plus an error.
/// </summary>
public delegate void GroupListCallback(int startIndex, int count, NimbleBridge_GroupsGroup[] groups, NimbleBridge_Error error);
