/// <summary>
/// Inbox completion callback that reports only an error value.
/// </summary>
public delegate void InboxCallback(NimbleBridge_Error error);
