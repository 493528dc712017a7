namespace LanroNix.Utilities
{
	/// <summary>
	/// Where the LanroNix clients write their log lines.
	/// </summary>
	public interface ILog
	{
		void Debug(string message);

		void Warning(string message);

		void Error(string message);
	}
}
