/*
 * Stores bool, float, int and string values by string key, with a key check and deletion of one
 * key or of all keys. Every getter takes a fallback default value.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Utilities
{
	public interface PlayerPrefsProvider
	{
		bool HasKey(string key);

		bool GetBool(string key, bool defaultValue);

		float GetFloat(string key, float defaultValue);

		int GetInt(string key, int defaultValue);

		string GetString(string key, string defaultValue);

		void SetBool(string key, bool value);

		void SetFloat(string key, float value);

		void SetInt(string key, int value);

		void SetString(string key, string value);

		void DeleteKey(string key);

		void DeleteAll();
	}
}
