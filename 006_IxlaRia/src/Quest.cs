using System.Collections;
using System.Collections.Generic;

public class Quest
{
	public string Id { get; set; }

	public Dictionary<string, string> Rewards { get; set; }

	public string ClaimToken { get; set; }

	/// <summary>
	/// Missing or wrongly typed fields become null because the values are read with "as". Rewards
	/// is null unless the decoded value is a Dictionary&lt;string, string&gt; or a Hashtable.
	/// </summary>
	public static Quest fromJson(Hashtable questDefinition)
	{
		return new Quest()
		{
			Id = questDefinition["id"] as string,
			Rewards = toStringDictionary(questDefinition["rewards"]),
			ClaimToken = questDefinition["claimToken"] as string
		};
	}

	private static Dictionary<string, string> toStringDictionary(object value)
	{
		Dictionary<string, string> dict = value as Dictionary<string, string>;
		Hashtable table = value as Hashtable;
		if (dict != null || table == null)
		{
			return dict;
		}
		dict = new Dictionary<string, string>();
		foreach (DictionaryEntry entry in table)
		{
			dict[entry.Key.ToString()] = entry.Value == null ? null : entry.Value.ToString();
		}
		return dict;
	}
}
