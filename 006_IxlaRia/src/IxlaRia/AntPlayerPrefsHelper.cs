using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Integer player preferences, saved at once.
	/// </summary>
	public static class AntPlayerPrefsHelper
	{
		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}
	}
}
