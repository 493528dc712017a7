/// <summary>
/// Delivers the fetched inbox messages, a cursor and an error value.
/// </summary>
public delegate void FetchInboxCallback(NimbleBridge_MessagingInboxMessage[] messages, NimbleBridge_InboxCursor cursor, NimbleBridge_Error error);
