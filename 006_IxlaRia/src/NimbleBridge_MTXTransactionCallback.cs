/// <summary>
/// Callback that receives a single MTX transaction.
/// </summary>
public delegate void MTXTransactionCallback(NimbleBridge_MTXTransaction transaction);
