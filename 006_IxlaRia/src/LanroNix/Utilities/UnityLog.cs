namespace LanroNix.Utilities
{
	/// <summary>
	/// Writes the LanroNix log lines to the engine's log.
	/// </summary>
	public class UnityLog : ILog
	{
		public void Debug(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public void Warning(string message)
		{
			UnityEngine.Debug.LogWarning(message);
		}

		public void Error(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
