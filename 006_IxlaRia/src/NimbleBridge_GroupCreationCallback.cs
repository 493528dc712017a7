/// <summary>
/// Receives the created group together with an error value.
/// </summary>
public delegate void GroupCreationCallback(NimbleBridge_GroupsGroup group, NimbleBridge_Error error);
