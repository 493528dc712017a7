/// <summary>
/// Implemented by objects that supply a title for their log output.
/// </summary>
public interface NimbleBridge_LogSource {
  string GetLogSourceTitle();
}
