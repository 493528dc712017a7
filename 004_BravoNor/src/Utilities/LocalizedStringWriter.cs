/*
 * Edits a localized string store: it loads, adds strings, removes keys by prefix and saves, and
 * both load and save report success.
 */
namespace BravoNor.Utilities
{
	public interface LocalizedStringWriter
	{
		bool Load();
		bool Save();
		void AddString(string key, string value);
		void RemoveKeysWithPrefix(string prefix);
	}
}
