using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Player prefs through the engine's PlayerPrefs; a bool is kept as the int 1 or 0.
	/// </summary>
	public class UnityPlayerPrefsProvider : PlayerPrefsProvider
	{
		public bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		/// <summary>
		/// Any stored int other than 0 reads as true. An int written by SetInt under the same key
		/// also reads as a bool.
		/// </summary>
		public bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
		}

		public float GetFloat(string key, float defaultValue)
		{
			return PlayerPrefs.GetFloat(key, defaultValue);
		}

		public int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		/// <summary>
		/// Written as 1 or 0 so GetBool can read it back through GetInt.
		/// </summary>
		public void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(key, value);
		}

		public void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}

		/// <summary>
		/// This clears every key the game stored in PlayerPrefs, not only ones written through this
		/// class.
		/// </summary>
		public void DeleteAll()
		{
			PlayerPrefs.DeleteAll();
		}
	}
}
