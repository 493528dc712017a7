/// <summary>
/// Receives a group's detailed record together with an error value.
/// </summary>
public delegate void GroupDetailsCallback(NimbleBridge_GroupsDetailedGroup group, NimbleBridge_Error error);
