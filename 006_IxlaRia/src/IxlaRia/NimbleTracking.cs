using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// Sends tracking events through the SDK.
	/// </summary>
	public interface NimbleTracking
	{
		void LogEvent(string type, Dictionary<string, string> parameters);

		void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters);

		Dictionary<string, string> BuildNimbleParameterData(string[] orderedParameters);
	}
}
