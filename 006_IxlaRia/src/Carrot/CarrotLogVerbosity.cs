namespace Carrot
{
	/// <summary>
	/// How important a log line is, least first.
	/// </summary>
	public enum CarrotLogVerbosity
	{
		Verbose,
		Debug,
		Info,
		Warn,
		Error
	}
}
