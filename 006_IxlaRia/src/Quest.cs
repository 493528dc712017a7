using System.Collections;
using System.Collections.Generic;

public class Quest
{
	public string Id { get; set; }

	public Dictionary<string, string> Rewards { get; set; }

	public string ClaimToken { get; set; }

	/// <summary>
	/// Missing or wrongly typed fields become null because the values are read with "as". Rewards
	/// is null unless the decoded value is exactly a Dictionary&lt;string, string&gt;.
	/// </summary>
	public static Quest fromJson(Hashtable questDefinition)
	{
		return new Quest()
		{
			Id = questDefinition["id"] as string,
			Rewards = questDefinition["rewards"] as Dictionary<string, string>,
			ClaimToken = questDefinition["claimToken"] as string
		};
	}
}
