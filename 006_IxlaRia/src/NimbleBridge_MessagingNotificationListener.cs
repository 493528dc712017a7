/// <summary>
/// Notified of messaging connection errors, and of disconnects along with their reason.
/// </summary>
public interface NimbleBridge_MessagingNotificationListener {
  void OnConnectionError(NimbleBridge_Error error);
  void OnDisconnect(NimbleBridge_MessagingService.DisconnectionReason reason);
}
