/// <summary>
/// Receives the broadcast messages sent or fetched; error is a null error on success.
/// </summary>
public delegate void BroadcastCallback(NimbleBridge_MessagingBroadcastMessage[] messages, NimbleBridge_Error error);
