/// <summary>
/// Reports a join attempt: the group, the user id, a JOINED, PENDING_APPROVAL or ERROR outcome, and
/// an error value.
/// </summary>
public delegate void GroupJoinCallback(NimbleBridge_GroupsGroup group, string userId, NimbleBridge_JoinResult result, NimbleBridge_Error error);
public enum NimbleBridge_JoinResult { JOINED, PENDING_APPROVAL, ERROR };
