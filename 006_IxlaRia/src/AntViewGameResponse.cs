/// <summary>
/// Result of a game view request: a success or failure flag plus a reason string.
/// </summary>
public class AntViewGameResponse {
	public ResponseResult Result;
	public string Reason;

	public enum ResponseResult {
		Success,
		Failure
	}
}
