/// <summary>
/// Callback that receives the handle of a network connection.
/// </summary>
public delegate void NetworkConnectionCallback(NimbleBridge_NetworkConnectionHandle handle);
