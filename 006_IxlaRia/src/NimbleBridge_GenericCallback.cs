/// <summary>
/// Completion callback that reports only an error value.
/// </summary>
public delegate void GenericCallback(NimbleBridge_Error error);
