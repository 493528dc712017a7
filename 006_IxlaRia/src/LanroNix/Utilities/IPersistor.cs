using System.Collections;

namespace LanroNix.Utilities
{
	/// <summary>
	/// Keeps values under keys between runs: a string, or a list of JSON objects.
	/// </summary>
	public interface IPersistor
	{
		bool Has(string key);

		object Read(string key);

		void Write(string key, string value);

		void Write(string key, Hashtable[] values);
	}
}
