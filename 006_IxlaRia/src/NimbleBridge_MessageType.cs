/// <summary>
/// Message kinds: chat, notification or custom.
/// </summary>
public enum NimbleBridge_MessageType {
  CHAT_MESSAGE,
  NOTIFICATION_MESSAGE,
  CUSTOM_MESSAGE
}
