/// <summary>
/// What an action handler did with an action: left it for the next handler, or handled it.
/// </summary>
public enum CarrotActionResult {
	Unhandled,
	Handled_Done
}
