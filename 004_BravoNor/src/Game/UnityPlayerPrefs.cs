using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Passes string storage straight to Unity's PlayerPrefs. GetString returns an empty string for
	/// a missing key, and Save writes pending changes to disk.
	/// </summary>
	public class UnityPlayerPrefs : PlayerPrefsInterface
	{
		public void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public string GetString(string key)
		{
			return PlayerPrefs.GetString(key);
		}

		public void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
