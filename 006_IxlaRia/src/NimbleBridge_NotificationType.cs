/// <summary>
/// Kinds of user notification: connected, disconnected, joined, kicked or left.
/// </summary>
public enum NimbleBridge_NotificationType {
  USER_CONNECTED,
  USER_DISCONNECTED,
  USER_JOINED,
  USER_KICKED,
  USER_LEFT
}
